/*
 * Static pizza state shared across scenes: topping records, the sauce, cheese and cooked-cheese
 * sprites, and whether the pizza is cooked. Toppings are removed by reference, so a Topping must
 * pass the same record object it added.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public static class Pizza
{
    private static List<ToppingStorage> toppings;
    public static Sprite sauce;
    public static Sprite cheese;
    public static Sprite cheeseCooked;
    public static bool isCooked;

    static Pizza()
    {
        toppings = new List<ToppingStorage>();
    }

    public static List<ToppingStorage> Toppings
    {
        get { return toppings; }
        set { toppings = value; }
    }

    public static void AddTopping(Topping topping)
    {

        toppings.Add(topping._topping);
    }

    public static void RemoveTopping(Topping topping)
    {
        toppings.Remove(topping._topping);
    }
}
