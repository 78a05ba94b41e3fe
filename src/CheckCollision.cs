/*
 * Check tests whether an assigned BoxCollider2D's bounds overlap this object's own box and fires
 * OnHit if they do. Check relies on Start having cached that own collider.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(BoxCollider2D))]
public class CheckCollision : MonoBehaviour
{
    public BoxCollider2D collision;

    private BoxCollider2D boxCollider;

    public UnityEvent OnHit;

    void Start()
    {
        boxCollider = GetComponent<BoxCollider2D>();
    }

    public void Check()
    {
        // This compares axis-aligned bounds, so rotated boxes can count as hitting where their
        // shapes don't touch.
        if (collision.bounds.Intersects(boxCollider.bounds))
        {
            if (OnHit != null)
            {
                OnHit.Invoke();
            }
        }
    }
}
