/*
 * Scales a UI element in from zero or out to zero with an iTween spring ease. The starting x scale
 * it remembers counts as full size.
 */
using UnityEngine;

public class Bounce : MonoBehaviour
{
  // implemented with iTween scripts

  public float _speed = 2f;
  RectTransform _transform;
  float _scale = 1f;

  public void Awake()
  {
    _transform = GetComponent<RectTransform>();
    // Only the x scale is read as the full size, so x and y are expected to match.
    _scale = transform.localScale.x;
  }

  public void BounceIn()
  {
    gameObject.SetActive(true);
    _transform.localScale = new Vector3(0, 0, _scale);
    iTween.ScaleTo(gameObject, iTween.Hash("x", _scale, "y", _scale, "speed", _speed, "easetype", "spring"));
  }

  public void BounceOut()
  {
    _transform.localScale = new Vector3(_scale, _scale, _scale);
    iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "speed", _speed, "easetype", "spring"));
  }
}
