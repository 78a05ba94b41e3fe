/*
 * Drop slot that reports pointer enter and exit through a static event. When something is dropped
 * on it, it reveals its image with the given sprite. OnDropped fires on every drop, and
 * OnDroppedFirstTime fires only on the first.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DropTarget : MonoBehaviour 
{
  private static DropTarget _currentDropTarget;

  [SerializeField] private Image _image;

  public UnityEvent OnDropped;

  public UnityEvent OnDroppedFirstTime;
  private bool _isFirst = true;

  public static event Action<DropTarget> OnDropTargetChanged;

  private void OnMouseEnter()
  {
    if(OnDropTargetChanged != null)
    {
      OnDropTargetChanged(this);
      _currentDropTarget = this;
    }
  }

  private void OnMouseExit()
  {
    // The target is cleared only if this was the last recorded one, so leaving an older target
    // does not undo a newer one.
    if(_currentDropTarget == this && OnDropTargetChanged != null)
    {
        OnDropTargetChanged(null);
    }
  }

  public void EnableTargetAndSetSprite(Sprite sprite)
  {
    if(_image == null)
      return;

    _image.enabled = true;

    // A null sprite keeps the current sprite but still enables the image.
    if(sprite != null)
    {
      _image.sprite = sprite;
    }

    if (OnDropped != null) 
    {
      OnDropped.Invoke();
    }

    if(_isFirst)
    {
      _isFirst = false;

      if(OnDroppedFirstTime != null)
      {
        OnDroppedFirstTime.Invoke();
      }
    }
  }
}
