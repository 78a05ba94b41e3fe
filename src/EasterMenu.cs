/*
 * Menu entry for the Easter recipe. Once saved it shows the finished egg and a tick. Reset
 * restores the placeholder and empties the topping list.
 */
using UnityEngine;

public class EasterMenu : MainMenuRecipeBase
{
  protected override void OnLoad()
  {
    if(EasterStorage.IsInitialized)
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
    EasterStorage.Toppings = new System.Collections.Generic.List<ToppingStorage>();
  }

  protected override void OnClicked()
  {
    EasterStorage.IsInitialized = false;
  }
}
