/*
 * When activated, destroys every child of the chosen parent, or of this object when no parent is
 * set.
 */
using UnityEngine;

public class CleanupReaction : Reaction 
{
  [SerializeField, Header("If left empty, uses itself as parent!")] private Transform _parent;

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
      {
        if(_parent == null)
          _parent = transform;

        // Destroy is deferred to the end of the frame, so the child count and indices stay valid
        // throughout the loop.
        int count = _parent.childCount;
        for (int i = 0; i < count; i++)
        {
          Transform child = _parent.GetChild(i);
          Destroy(child.gameObject);
        }
      }
    }
  }
}
