/*
 * Colours its Image on request and re-raises the colour through a serializable Color event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Image))]
public class PaintObject : MonoBehaviour
{
  public PaintEvent OnPaintEvent;
  private Image _image;

  void Start()
  {
    _image = GetComponent<Image>();
    _image.color = new Color(1, 1, 1, .99f);
  }

  public void SetColor(Color color)
  {
    _image.color = color;
    if(OnPaintEvent != null)
    {
      OnPaintEvent.Invoke(color);
    }
  }

  /// <summary>
  /// This concrete subclass lets the Inspector serialize the generic Color event.
  /// </summary>
  [System.Serializable] public class PaintEvent : UnityEvent<Color> {}
}
