/*
 * Static Easter egg state shared across scenes: three egg colours, three stripe colours, which
 * stripe row to show, the placed toppings and a saved flag. Saving and resetting also set the flag
 * that tells destroyed toppings whether to remove themselves.
 */
using System.Collections.Generic;
using UnityEngine;

public static class EasterStorage 
{  
  // use this for indexing
  public const int Top = 0;
  public const int Middle = 1;
  public const int Bottom = 2;

  // for storing eggs' colors
  public static Color[] EggColors;

  public static Color[] StripeColors;

  public static int StripeType;

  public static bool IsInitialized;

  public static List<ToppingStorage> Toppings { get; set; }

  static EasterStorage()
  {
    EggColors = new Color[3];

    StripeColors = new Color[3];

    Toppings = new List<ToppingStorage>();
  }

  public static void Save()
  {
    IsInitialized = true;
    // While saved, toppings destroyed on scene unload stay in the list.
    RemoveFromEasterToppings.Saved = true;
  }

  public static void Reset()
  {
    IsInitialized = false;
    Toppings.Clear();
    RemoveFromEasterToppings.Saved = false;
  }

  public static void AddTopping(Topping topping)
  {      
    Debug.Log("Added Topping: " + topping);
    Toppings.Add(topping._topping);
  }

  public static void RemoveTopping(Topping topping)
  {
    // Any removal marks the state unsaved, so every topping destroyed after this also removes
    // itself.
    RemoveFromEasterToppings.Saved = false;
    Debug.Log("Removed Topping" + topping);
    Toppings.Remove(topping._topping);
  }

  public static void SetEggColor(int index, Color color)
  {
    // The index must be 0, 1 or 2, matching Top, Middle or Bottom.
    EggColors[index] = color;
  }

  public static void SetStripeColor(int index, Color color)
  {
    StripeColors[index] = color;
  }

  public static void SetStripeType(int type)
  {
    StripeType = type;
  }
}
