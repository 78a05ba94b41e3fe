/*
 * SpagSauce stores the chosen sprite in the static Spaghetti holder and Load shows it again;
 * Spaghetti keeps sauce, cheese and toppings in static fields, so they last across scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpagSauce : SpagSauseBase
{
	public override void Load ()
	{
		Sprite sauceSprite = null;

		if (this.sauce) {
			sauceSprite = Spaghetti.sauce;
		} else {
			sauceSprite = Spaghetti.cheese;
		}

		if (sauceSprite != null) {
			SetSprite (sauceSprite);
		}
	}

	protected override void SetCheeseSprite (Sprite sprite)
	{
		Spaghetti.cheese = sprite;
	}

	protected override void SetSauseSprite (Sprite sprite)
	{
		Spaghetti.sauce = sprite;
	}
}

public static class Spaghetti
{
	static List<ToppingStorage> toppings;
	public static Sprite sauce;
	public static Sprite cheese;
	public static bool isDone;

	static Spaghetti ()
	{
		toppings = new List<ToppingStorage> ();
	}

	public static List<ToppingStorage> Toppings {
		get {
			return toppings;
		}
		set {
			toppings = value;
		}
	}

	public static void AddTopping (Topping topping)
	{
		// Stores the Topping's _topping entry, not the Topping itself.
		toppings.Add (topping._topping);
		Debug.Log (Toppings.Count);
	}

	public static void RemoveTopping (Topping topping)
	{
		// Removes the first equal entry; does nothing if none is present.
		toppings.Remove (topping._topping);
	}
}
