/*
 * Steps through reactions one at a time. Only the first starts active. Each NextTarget deactivates
 * the current reaction and activates the next, and moving past the last one completes the
 * objective.
 */
using UnityEngine;

public class ProgressiveObjective : BaseObjective 
{
  public Reaction[] _objectives;
  public int Progress;

  public void Awake()
  {
    _objectives[0].ActiveState = true;

    if(_objectives.Length <= 1)
      return;

    for(int i = 1; i < _objectives.Length; i++)
    {
      _objectives[i].ActiveState = false;
    }
  }

  public void NextTarget()
  {
    _objectives[Progress].ActiveState = false;

    Progress++;

    Debug.Log(Progress);

    if(Progress >= _objectives.Length)
    {
      Complete();
      return;
    }

    _objectives[Progress].ActiveState = true;
  }
}
