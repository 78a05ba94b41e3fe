/*
 * Counts calls to AddCurrent and fires OnCompleted on every call once the count reaches the
 * target, which defaults to 1.
 */
using UnityEngine;
using UnityEngine.Events;

public class CountReaction : Reaction 
{
  [SerializeField] private int _current;
  [SerializeField] private int _target = 1;

  [Header("Events")]
  public UnityEvent OnCompleted;

  public void AddCurrent()
  {
    _current++;
    Validate();
  }

  private void Validate()
  {
    if(_current >= _target && OnCompleted != null)
    {
      OnCompleted.Invoke();
    }
  }
}
