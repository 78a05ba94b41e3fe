/*
 * Activating this reaction also enables its GameObject; deactivating it only records the state.
 */
using UnityEngine;

public class ActivateReaction : Reaction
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

      if(value == true)
        gameObject.SetActive(value);
    }
  }
}
