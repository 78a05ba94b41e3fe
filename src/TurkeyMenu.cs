using UnityEngine;

/// <summary>
/// Shows the turkey tick when saved, hides it on reset, and clears the flag on click.
/// </summary>
public class TurkeyMenu : MainMenuRecipeBase
{
	protected override void OnLoad ()
	{
		if (TurkeyStorage.IsInitialized) {
			tick.SetActive (true);
		}
	}

	protected override void OnReset ()
	{
		tick.SetActive (false);
	}

	protected override void OnClicked ()
	{
		TurkeyStorage.Reset ();
	}
}
