/*
 * Static store for the Christmas ham. It holds a topping list, created once in the static
 * constructor and reachable through the Toppings property, and an IsInitialized flag that Save
 * sets and Reset clears. Reset leaves the list unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChristmasHamStorage
{
    public static List<ToppingStorage> Toppings
    {
        get
        {
            return _toppings;
        }
        set
        {
            _toppings = value;
        }
    }

    public static bool IsInitialized;

    private static List<ToppingStorage> _toppings;

    static ChristmasHamStorage()
    {
        _toppings = new List<ToppingStorage>();
    }

    public static void Save()
    {
        IsInitialized = true;
    }

    public static void Reset()
    {
        IsInitialized = false;
    }

    public static void AddTopping(Topping topping)
    {
        _toppings.Add(topping._topping);
    }

    public static void RemoveTopping(Topping topping)
    {
        _toppings.Remove(topping._topping);
    }
}
