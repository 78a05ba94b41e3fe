/*
 * Fades a cooked overlay image in from transparent to opaque white, then raises OnCompleted.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Cooking : MonoBehaviour 
{
  [SerializeField] private Image _coocked;
  [SerializeField] private float _cookSpeed = .15f;
  private WaitForEndOfFrame _waitForEndOfFrame = new WaitForEndOfFrame();

  public UnityEvent OnCompleted;

  public void Cook()
  {
    StartCoroutine(CookAnimation(_cookSpeed));
  }

  private IEnumerator CookAnimation(float speed)
  {
    Color colour = Color.white;
    float alpha = 0;

    while(alpha <= .99f)
    {
      // With the default speed of 0.15, alpha passes 0.99 after about 0.99 / 0.15 ≈ 6.6 seconds.
      alpha += speed * Time.deltaTime;
      colour.a = alpha;
      _coocked.color = colour;

      yield return _waitForEndOfFrame;
    }

    if(OnCompleted != null)
    {
      OnCompleted.Invoke();
    }
  }
}
