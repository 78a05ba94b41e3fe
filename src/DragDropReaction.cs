/*
 * Lets a UI item be dragged while its reaction is active and dropped onto whichever DropTarget the
 * pointer last entered. Targets announce themselves through a static event that this object
 * follows only while enabled. On release, a drop with a current target passes the sprite to that
 * target and fires OnDropped. The item then snaps back to its start position.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class DragDropReaction : Reaction, IDragHandler, IEndDragHandler, IBeginDragHandler
{
  public UnityEvent BeginDrag;
  public UnityEvent EndDrag;
  public UnityEvent OnDropped;

  public Sprite Sprite;
  public bool _snapBack = true;

  public Vector3 Offset;
  
  private bool _isDragging;
  private Vector3 _startPosition;
  private DropTarget _dropTarget;

  private void Start()
  {
    // The local position recorded in Start is the home that SnapBack returns to.
    _startPosition = transform.localPosition;
  }

  private void OnEnable()
  {
    DropTarget.OnDropTargetChanged += OnDropTargetChanged;
  }

  private void OnDisable()
  {
    DropTarget.OnDropTargetChanged -= OnDropTargetChanged;
  }

  private void OnDropTargetChanged(DropTarget dropTarget)
  {
    _dropTarget = dropTarget;
  }

  public void OnBeginDrag(PointerEventData eventData)
  {
    if(BeginDrag != null)
    {
      BeginDrag.Invoke();
    }

    _isDragging = true;
  }

  public virtual void OnDrag(PointerEventData eventData)
  {
    if(ActiveState)
    {
      Vector3 newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
      newPos.z = 0;
      gameObject.transform.position = newPos + Offset;
      // After placing the item in world space, local depth is forced to zero so it stays on the
      // canvas plane.
      gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, 0);
    }
    else
    {
      // If the reaction is deactivated mid-drag, the item returns home instead of following the
      // pointer.
      SnapBack();
    }
  }

  public virtual void OnEndDrag(PointerEventData eventData)
  {
    if(ActiveState == false)
      return;

    if(_isDragging && _dropTarget != null)
    {
      _dropTarget.EnableTargetAndSetSprite(Sprite);

      if(OnDropped != null)
      {
        OnDropped.Invoke();
      }
    }

    if(EndDrag != null)
    {
      EndDrag.Invoke();
    }

    _isDragging = false;
    
    SnapBack();
  }

  public void SnapBack()
  {
    if(_snapBack)
      gameObject.transform.localPosition = _startPosition;
  }
}
