/*
 * Main-menu tile for the Christmas ham: a saved state swaps the dummy for the completed art and
 * tick. OnReset also gives the shared store a new empty topping list, which
 * ChristmasHamStorage.Reset does not do.
 */
using UnityEngine;

public class ChristmasHamMenu : MainMenuRecipeBase {

    protected override void OnLoad()
    {
        if (ChristmasHamStorage.IsInitialized)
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
        ChristmasHamStorage.Toppings = new System.Collections.Generic.List<ToppingStorage>();
    }

    protected override void OnClicked()
    {
        ChristmasHamStorage.Reset();
    }
}
