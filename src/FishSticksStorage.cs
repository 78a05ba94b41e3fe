/*
 * Static fish-stick state shared across scenes: a saved flag and the chosen sauce and lemon
 * sprites.
 */
using UnityEngine;

public class FishSticksStorage 
{
  public static bool IsInitialized;

  public static Sprite Sauce;
  public static Sprite Lemon;

  static FishSticksStorage()
  {
  }

  public static void Save()
  {
    IsInitialized = true;
  }

  public static void Reset()
  {
    IsInitialized = false;
  }

  public static void SetSaus(Sprite sprite)
  {
    Sauce = sprite;
  }

  public static void SetLemon(Sprite sprite)
  {
    Lemon = sprite;
  }
}
