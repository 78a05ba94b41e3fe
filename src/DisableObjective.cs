/*
 * Mirrors this component's enabled state onto a CanvasGroup, so the group is clickable only while
 * the component is enabled.
 */
using UnityEngine;

public class DisableObjective : MonoBehaviour 
{
  public CanvasGroup canvasGroup;

  private void OnEnable()
  {
    canvasGroup.interactable = true;
    canvasGroup.blocksRaycasts = true;
  }

  private void OnDisable()
  {
    canvasGroup.interactable = false;
    canvasGroup.blocksRaycasts = false;
  }
}
