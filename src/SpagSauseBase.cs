/*
 * Selection sets a sauce or cheese sprite, fades it in and hands it to the hook chosen by the
 * sauce flag; Fade calls Complete when opaque, while SetSprite shows a sprite at once without
 * either.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpagSauseBase : BaseObjective
{
	public float _fadeInSpeed;
	public bool sauce;
	public Image _cookedImage;

	protected Image _image;

	protected float _alpha;

	public void Selection (Sprite sprite)
	{
		_image.sprite = sprite;
		_image.SetNativeSize ();
		StartCoroutine (Fade ());

		if (sauce) {
			SetSauseSprite (sprite);
		} else {
			SetCheeseSprite (sprite);
		}
	}

	public virtual void Load()
	{
		
	}

	protected void Awake ()
	{
		_image = GetComponent<Image> ();
	}

	protected void SetSprite (Sprite sprite)
	{
		if (sprite == null) {
			return;
		}
		_image.sprite = sprite;
		_image.color = Color.white;
		_image.SetNativeSize ();
	}

	protected virtual void SetSauseSprite (Sprite sprite)
	{

	}

	protected virtual void SetCheeseSprite (Sprite sprite)
	{

	}

	protected IEnumerator Fade ()
	{
		_alpha = 0;

		// Needs a positive _fadeInSpeed to end; at 2 the fade takes about half a second.
		while (_alpha <= 0.99f) {
			_alpha += _fadeInSpeed * Time.deltaTime;
			_image.color = new Color (1f, 1f, 1f, _alpha);

			yield return new WaitForEndOfFrame ();
		}

		Complete ();
	}
}
