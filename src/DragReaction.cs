/*
 * Moves a UI object to the pointer's world position while the inherited ActiveState is on. It
 * returns the object to its starting local position on release, or when a drag happens while
 * inactive. BeginDrag and EndDrag are raised around the drag.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class DragReaction : Reaction, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public UnityEvent BeginDrag;
    public UnityEvent EndDrag;

    public void OnBeginDrag (PointerEventData eventData)
    {
        // Raised regardless of ActiveState, unlike EndDrag.
        if (BeginDrag != null) {
            BeginDrag.Invoke ();
        }
    }

    private Vector3 _startPosition;

    public bool _snapBack = true;

    // Use this for initialization
    void Start ()
    {
        // Captured once in Start, so the snap-back target is where the object sat at startup, not
        // where a drag began.
        _startPosition = transform.localPosition;
    }

    public virtual void OnDrag (PointerEventData eventData)
    {
        if (ActiveState) {
            var v = Camera.main.ScreenToWorldPoint (Input.mousePosition);
            v.z = 0;
            gameObject.transform.position = v;
            // Setting world position and then zeroing local z keeps the object flat in its parent,
            // even when the parent isn't at z 0.
            gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, 0);


        } else {
            SnapBack ();
        }

    }

    public virtual void OnEndDrag (PointerEventData eventData)
    {
        if (!ActiveState)
            return;

        if (EndDrag != null) {
            EndDrag.Invoke ();
        }
        SnapBack ();
    }

    public void SnapBack ()
    {
        // With _snapBack off, a released object stays where it was dropped.
        if (_snapBack) {
            gameObject.transform.localPosition = _startPosition;
        }
    }
}
