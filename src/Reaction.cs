using UnityEngine;

public class Reaction : MonoBehaviour 
{
  /// <summary>
  /// Reactions start active unless something else sets them.
  /// </summary>
  public bool _isActive = true; // default state for those to make sure they are active in play mode

  public virtual bool ActiveState
  {
    get
    {
      return _isActive;
    }

    set
    {
      _isActive = value;
    }
  }
}
