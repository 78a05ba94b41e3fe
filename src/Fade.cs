/*
 * Fades an Image's alpha in or out over time, starting a new coroutine on each call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour 
{
  public float speed;
  
  private Image _image;

  private void Awake()
  {
    _image = GetComponent<Image>();
  }

  public void BeginFade(bool fade)
  {
    StartCoroutine(StartFade(fade));
  }

  public void FadeIn()
  {
    StartCoroutine(StartFade(true));
  }

  public void FadeOut()
  {
    StartCoroutine(StartFade(false));
  }

  private IEnumerator StartFade(bool fade)
  {
    Color colour = Color.white;
    float alpha = 0;

    while(alpha < .99f)
    {
      alpha += speed * Time.deltaTime;
      // Fading in, alpha rises toward 1; fading out, 1 - alpha falls toward 0. For example, speed
      // 2 finishes in about 0.99 / 2 ≈ 0.5 seconds.
      colour.a = fade ? alpha : 1 - alpha;
      _image.color = colour;

      yield return new WaitForEndOfFrame();
    }
  }
}
