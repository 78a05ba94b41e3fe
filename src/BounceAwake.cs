/*
 * Plays the sibling Bounce's pop-in animation once when the object starts.
 */
using UnityEngine;

[RequireComponent(typeof(Bounce))]
public class BounceAwake : MonoBehaviour 
{
  Bounce _bounce;

  void Start()
  {
    _bounce = GetComponent<Bounce>();
    _bounce.BounceIn();
  }
}
