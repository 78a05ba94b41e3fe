/*
 * Menu entry for the croissant recipe. Once the recipe is saved it shows the finished version with
 * a tick. On reset it restores the placeholder and empties the stored topping list.
 */
using UnityEngine;

public class CroissantsMenu : MainMenuRecipeBase
{
  protected override void OnLoad()
  {
    Debug.Log("CroissantsStorage IsInitialized: " + CroissantsStorage.IsInitialized);

    if (CroissantsStorage.IsInitialized)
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
    CroissantsStorage.Toppings = new System.Collections.Generic.List<ToppingStorage>();
  }

  protected override void OnClicked()
  {
    CroissantsStorage.Reset();
  }
}
