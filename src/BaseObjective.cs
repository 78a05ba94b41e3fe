/*
 * Base for objectives: Complete marks the objective done and fires OnComplete, which groups such
 * as ObjectivesGroup listen to.
 */
using UnityEngine;
using UnityEngine.Events;

public class BaseObjective : MonoBehaviour 
{
  public UnityEvent OnComplete;

  private bool isComplete;

  public bool IsComplete { get { return isComplete; } set { isComplete = value; } }

  protected void Complete()
  {
    isComplete = true;

    if(OnComplete != null)
    {
      OnComplete.Invoke();
    }
  }
}
