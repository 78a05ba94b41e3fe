/*
 * Fades a target Image's alpha to 1 or 0 over _time seconds using the UI's built-in
 * CrossFadeAlpha. It can optionally hide the image instantly in Awake. The public Show and Hide
 * use the configured time.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewFadeReaction:Reaction
{
	private const float One = 1f;
	private const float Zero = 0f;

	[SerializeField, Header ("Tries to get the component on the same gameObject if not filled in!")]
	private Image _targetImage;

	[SerializeField]
	private bool _hideOnStart;

	[SerializeField]
	private float _time = 1f;

	private void Awake ()
	{
		if (_targetImage == null) {
			_targetImage = GetComponent<Image> ();
		}
		if (_hideOnStart) {
			Hide (0f);
		}
	}

	public void Show ()
	{
		Show (_time);
	}

	public void Hide ()
	{
		Hide (_time);
	}

	private void Show (float time)
	{
		if (_targetImage != null) {
			// The true argument ignores Time.timeScale, so the fade runs even while the game is
			// paused.
			_targetImage.CrossFadeAlpha (One, time, true);
		}
	}

	private void Hide (float time)
	{
		if (_targetImage != null) {
			_targetImage.CrossFadeAlpha (Zero, time, true);
		}
	}
}
