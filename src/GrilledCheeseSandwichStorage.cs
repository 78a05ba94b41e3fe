/*
 * Static store of sandwich toppings and a saved flag that persist across scene loads. AddTopping
 * and RemoveTopping edit the list, Save marks it initialized, and Reset clears both.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrilledCheeseSandwichStorage
{
	public static List<ToppingStorage> Toppings { get; set; }
    public static bool IsInitialized;
    static GrilledCheeseSandwichStorage ()
	{
		Toppings = new List<ToppingStorage>();
	}

    public static void Save ()
    {
        IsInitialized = true;
    }

    public static void Reset ()
    {
        IsInitialized = false;
        Toppings.Clear();
    }

    public static void AddTopping(Topping topping)
    {
        Toppings.Add(topping._topping);
        Debug.Log("Add Topping : " + topping._topping);
    }

    public static void RemoveTopping(Topping topping)
    {
        // List.Remove drops only the first entry equal to the given one, so duplicates need one
        // call each.
        Toppings.Remove(topping._topping);
    }
}
