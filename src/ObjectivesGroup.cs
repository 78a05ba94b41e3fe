/*
 * Completes once every listed objective is complete, rechecking each time any of them fires
 * OnComplete. Listeners are added on enable and removed on disable.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectivesGroup : BaseObjective 
{
  public List<BaseObjective> _objectives; 

  private void OnEnable()
  {
    Initialize();
  }

  private void OnDisable()
  {
    foreach (BaseObjective objective in _objectives) 
    {
      objective.OnComplete.RemoveListener(Check);
    }
  }

  private void Check()
  {
    foreach (BaseObjective objective in _objectives)
    {
      // A single incomplete objective stops the check.
      if(objective.IsComplete == false)
        return;
    }

    Complete();
  }

  public void Initialize()
  {
    foreach (BaseObjective objective in _objectives)
    {
      objective.OnComplete.AddListener(Check);
    }
  }
}
