/*
 * Menu entry for the fish-stick recipe. Once saved it shows the finished dish and a tick. Reset
 * restores the placeholder and clears the stored sauce and lemon sprites.
 */
using UnityEngine;

public class FishSticksMenu : MainMenuRecipeBase 
{
  protected override void OnLoad()
  {
    if(FishSticksStorage.IsInitialized == true)
    {
      dummy.SetActive(false);
      complete.SetActive(true);
      tick.SetActive(true);
    }
  }

  protected override void OnReset()
  {
    dummy.SetActive(true);
    complete.SetActive(false);
    tick.SetActive(false);
    FishSticksStorage.Sauce = null;
    FishSticksStorage.Lemon = null;
  }

  protected override void OnClicked()
  {
    FishSticksStorage.Reset();
  }
}
