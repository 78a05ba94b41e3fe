/*
 * Static waffle state kept across scene loads: the chosen sauce, a completion flag, and the
 * topping list, which is created once and can be replaced through Toppings.
 */
using UnityEngine;
using System.Collections.Generic;

public class WafflesStorage
{
	static List<ToppingStorage> toppings;
	public static Sprite Saus;
	public static bool IsInitialized;

	static WafflesStorage ()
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

	public static void Save ()
	{
		IsInitialized = true;
	}

	public static void Reset ()
	{
		IsInitialized = false;
	}

	public static void AddTopping (Topping topping)
	{
		toppings.Add (topping._topping);
	}

	public static void RemoveTopping (Topping topping)
	{
		// Removes the first equal entry; does nothing if absent.
		toppings.Remove (topping._topping);
	}
}
