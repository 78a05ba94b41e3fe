/*
 * Static pancake state shared across scenes: the topping records, the chosen sauce sprite and a
 * saved flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class PancakesStorage
{
    private static List<ToppingStorage> _toppings;
    public static Sprite Saus;
    public static bool IsInitialized;
    
    static PancakesStorage()
    {
        _toppings = new List<ToppingStorage>();
    }

    public static List<ToppingStorage> Toppings
    {
        get { return _toppings; }
        set { _toppings = value; }
    }

    public static void Save()
    {
        IsInitialized = true;
    }
    public static void Reset()
    {
        // Only the flag is cleared; toppings and sauce stay until PanckagesMenu replaces them.
        IsInitialized = false;
    }
    public static void AddTopping(Topping topping)
    {
        _toppings.Add(topping._topping);
    }
    public static void RemoveTopping(Topping topping)
    {
        // Records are matched by reference, so only the record the topping holds is removed, and
        // an absent one is ignored.
        _toppings.Remove(topping._topping);
    }
}
