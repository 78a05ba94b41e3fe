/*
 * Static macaroni state shared across scenes: a topping list, sauce and cheese sprites, and a done
 * flag. AddTopping and RemoveTopping edit the list through its backing field, so they expect that
 * field to be non-null.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Macaroni
{
    /// <summary>
    /// The static constructor ensures the list exists before any first use.
    /// </summary>
    static Macaroni()
    {
        _toppings = new List<ToppingStorage>();
    }

    public static List<ToppingStorage> Toppings
    {
        get { return _toppings; }
        set { _toppings = value; }
    }

    private static List<ToppingStorage>  _toppings;
    public static Sprite Sauce;
    public static Sprite Cheese;
    public static bool IsDone;

    public static void AddTopping(Topping topping)
    {
        _toppings.Add(topping._topping);
        Debug.Log(Toppings.Count);
    }

    public static void RemoveTopping(Topping topping)
    {
        _toppings.Remove(topping._topping);
    }
}
