/*
 * Completes the objective when clicked, but only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickObjective : BaseObjective, IPointerClickHandler 
{
  private void Start () {
		
	}

  public void OnPointerClick(PointerEventData eventData)
  {
    if(enabled == false)
    {
      return;
    }

    Complete();
  }
}
