/*
 * Waffle menu entry: shows the finished waffle when saved; reset clears the saved sauce and
 * toppings.
 */
using UnityEngine;

public class WafflesMenu : MainMenuRecipeBase
{
	protected override void OnLoad ()
	{
		if (WafflesStorage.IsInitialized) {
			dummy.SetActive (false);
			complete.SetActive (true);
			tick.SetActive (true);
		}
	}

	protected override void OnReset ()
	{
		dummy.SetActive (true);
		complete.SetActive (false);
		tick.SetActive (false);
		WafflesStorage.Saus = null;
		WafflesStorage.Toppings.Clear ();
	}

	protected override void OnClicked ()
	{
		// Only the flag is cleared, so sauce and toppings remain for LoadWaffles to rebuild.
		WafflesStorage.IsInitialized = false;
	}
}
