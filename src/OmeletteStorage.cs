/*
 * Static omelette state shared across scenes: topping records, the filling count and a saved flag.
 * Save and Reset also set RemoveFromOmelette.Saved, which decides whether destroyed toppings
 * remove their records.
 */
using UnityEngine;
using System.Collections.Generic;

public class OmeletteStorage
{
    public static List<ToppingStorage> Toppings { get; set; }
    public static int fillingCount ;  
    public static bool IsInitialized;

    static OmeletteStorage()
    {
        Toppings = new List<ToppingStorage>();
    }
    public static void Save()
    {
        IsInitialized = true;
        // With Saved set, toppings destroyed on scene unload keep their records.
        RemoveFromOmelette.Saved = true;
    }
    public static void Reset()
    {
        IsInitialized = false;
        Toppings.Clear();
        fillingCount = 0;
        RemoveFromOmelette.Saved = false;
    }
    public static void AddTopping(Topping topping)
    {
        Debug.Log("Added Topping: " + topping);
        Toppings.Add(topping._topping);
    }
    public static void RemoveTopping(Topping topping)
    {
        RemoveFromOmelette.Saved = false;
        Debug.Log("Removed Topping" + topping);
        Toppings.Remove(topping._topping);
        // Removal sets the count to the number of records left; adding does not change it.
        fillingCount = Toppings.Count;
    }
}
