/*
 * Stores the chosen sauce and lemon sprites in static fish-stick storage so that later scenes can
 * read them.
 */
using UnityEngine;

public class AddToFishSticks : MonoBehaviour 
{
  public void SetSauceSprite(Sprite sprite)
  {
    FishSticksStorage.Sauce = sprite;
  }

  public void SetLemonSprite(Sprite sprite)
  {
    FishSticksStorage.Lemon = sprite;
  }
}
