/*
 * Button handlers that push a ScrollRect along one axis by adding a velocity impulse of force
 * units on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyScrollForce : MonoBehaviour 
{
	private ScrollRect scrollRect;
	public float force = 500;
	private void Start () {
		// Cached in Start, so the scroll methods need a ScrollRect on this object and must not run
		// before Start.
		scrollRect = gameObject.GetComponent<ScrollRect>();
	}

  public void ScrollLeft()
  {
    // At an end stop the position is first nudged just inside the range (1 becomes 0.99) so the
    // content is not resting on the edge when the impulse is added.
    if(scrollRect.horizontalNormalizedPosition >= 1)
    {
      scrollRect.horizontalNormalizedPosition = 0.99f;
    }

    scrollRect.velocity += new Vector2(force, 0);
  }

  public void ScrollRight()
  {
    if(scrollRect.horizontalNormalizedPosition <= 0)
    {
      scrollRect.horizontalNormalizedPosition = 0.01f;
    }

    scrollRect.velocity -= new Vector2(force, 0);
  }

  public void ScrollUp()
  {
    if(scrollRect.verticalNormalizedPosition <= 0)
    {
      scrollRect.verticalNormalizedPosition = 0.01f;
    }

    scrollRect.velocity -= new Vector2(0, force);
  }

  public void ScrollDown()
  {
    if(scrollRect.verticalNormalizedPosition >= 1)
    {
      scrollRect.verticalNormalizedPosition = 0.99f;
    }

    scrollRect.velocity += new Vector2(0, force);
  }
}
