/*
 * Static state for the bonbons recipe that stays in memory across scene loads because it belongs
 * to no scene object. Save only raises IsInitialized, and Reset returns every field to the values
 * the static constructor and field defaults give.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonbonsStorage {

    public static List<ToppingStorage> Toppings { get; set; }
    public static bool IsInitialized;
    public static MoldType MoldTypeUsed;
    public static ChocolateType ChocolateTypeUsed;
    public static int ChocolateTop;
    public static int Swirl;

    static BonbonsStorage()
    {
        Toppings = new List<ToppingStorage>();
        MoldTypeUsed = MoldType.None;
        ChocolateTypeUsed = ChocolateType.None;
    }

    public static void Save()
    {
        IsInitialized = true;
    }

    public static void Reset()
    {
        IsInitialized = false;
        MoldTypeUsed = MoldType.None;
        ChocolateTypeUsed = ChocolateType.None;
        ChocolateTop = 0;
        Swirl = 0;
        Toppings.Clear();
    }

    public static void AddTopping(Topping topping)
    {
        // List.Remove below takes out only the first equal entry, so a topping added twice needs
        // two removals.
        Toppings.Add(topping._topping);
    }

    public static void RemoveTopping(Topping topping)
    {
        Toppings.Remove(topping._topping);
    }
}
