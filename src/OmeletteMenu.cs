/*
 * Drives the omelette menu entry. A saved omelette shows finished with a tick, and reset restores
 * the placeholder and empties the topping list. Clicking marks the omelette as not yet saved.
 */
using UnityEngine;
using System.Collections.Generic;

public class OmeletteMenu : MainMenuRecipeBase
{
    protected override void OnLoad()
    {
        if (OmeletteStorage.IsInitialized)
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

        OmeletteStorage.Toppings = new List<ToppingStorage>();
    }

    protected override void OnClicked()
    {
        OmeletteStorage.IsInitialized = false;
    }
}
