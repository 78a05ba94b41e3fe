/*
 * Shows or hides an Image by setting it to fully opaque or fully transparent white; it starts
 * hidden on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHandler : MonoBehaviour 
{
  private Image _image;

  private void Awake()
  {
    _image = GetComponent<Image>();
    Display(false);
  }

  public void Display(bool state)
  {
    if(_image == null)
      return;

    Color color = Color.white;
    color.a = state ? 1.0f : 0f;
    _image.color = color;
  }
}
