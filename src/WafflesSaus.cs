/*
 * Selection sets the sauce sprite, fades it in, calls Complete when opaque and stores it in
 * WafflesStorage; Load shows the stored sprite at once, without fade or Complete, and
 * resetNativeSize decides whether the image is resized to the sprite.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WafflesSaus : BaseObjective
{
	[SerializeField]
	private float fadeInSpeed;

	private Image image;
	private float alpha;
	[SerializeField]
	private bool resetNativeSize = true;

	private void Awake ()
	{
		image = GetComponent<Image> ();
	}

	public void Selection (Sprite sprite)
	{
		image.sprite = sprite;

		if (resetNativeSize) {
			image.SetNativeSize ();
		}

		StartCoroutine (Fade ());
		WafflesStorage.Saus = sprite;
	}

	public void Load ()
	{
		Sprite sauceSprite = WafflesStorage.Saus;
		if (sauceSprite != null) {
			SetSprite (sauceSprite);
		}
	}

	public void SetSprite (Sprite sprite)
	{
		if (sprite == null) {
			return;
		}

		image.sprite = sprite;
		image.color = Color.white;

		if (resetNativeSize) {
			image.SetNativeSize ();
		}
	}

	IEnumerator Fade ()
	{
		alpha = 0;

		// Needs a positive fadeInSpeed to end; at 2 this takes about half a second.
		while (alpha <= 0.99f) {
			alpha += fadeInSpeed * Time.deltaTime;
			image.color = new Color (1f, 1f, 1f, alpha);

			yield return new WaitForEndOfFrame ();
		}

		Complete ();
	}
}
