/*
 * Flattens the dough while the pin is dragged over it. Each drag event arms one Flatten, which the
 * next trigger-stay call spends, so holding the pin still does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RollingPin : DragReaction
{
    public Dough _dough;
    private bool _dragging;

    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
        _dragging = true;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        _dragging = false;
    }

    public void OnTriggerStay2D(Collider2D col)
    {
        if (_dragging)
        {
            _dough.Flatten();
            _dragging = false;
        }
    }
}
