/*
 * Static croissant state shared across scenes: a saved flag and the list of placed toppings.
 */
using System.Collections.Generic;

public class CroissantsStorage
{
  public static bool IsInitialized;
  public static List<ToppingStorage> Toppings { get; set; }

  static CroissantsStorage()
  {
    Toppings = new List<ToppingStorage>();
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
    Toppings.Add(topping._topping);
  }

  public static void RemoveTopping(Topping topping)
  {
    // Removes only the first matching entry, using the list's default equality.
    Toppings.Remove(topping._topping);
  }
}
