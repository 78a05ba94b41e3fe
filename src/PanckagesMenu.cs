/*
 * Menu entry for pancakes. Saved pancakes show finished with a tick, and reset restores the
 * placeholder and drops the sauce and toppings. Clicking clears the saved flag.
 */
using UnityEngine;
using System.Collections.Generic;



public class PanckagesMenu : MainMenuRecipeBase
{
    protected override void OnLoad()
    {
        if (PancakesStorage.IsInitialized)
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
        PancakesStorage.Saus = null;
        PancakesStorage.Toppings = new List<ToppingStorage>();
    }

    protected override void OnClicked()
    {
        PancakesStorage.IsInitialized = false;
    }
}
