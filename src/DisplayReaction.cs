/*
 * Activates or deactivates its GameObject to match every ActiveState change.
 */
using UnityEngine;

public class DisplayReaction : Reaction 
{
  public override bool ActiveState
  {
    get
    {
      return base.ActiveState;
    }

    set
    {
      base.ActiveState = value;
      gameObject.SetActive(_isActive);
    }
  }
}
