/*
 * Shows the complete and tick objects when Macaroni.IsDone is set, and clears the stored sprites
 * and toppings on reset. Clicking it sets IsDone.
 */
using System.Collections.Generic;

public class MainMenuMacaroni : MainMenuRecipeBase
{
    protected override void OnLoad()
    {
        if (Macaroni.IsDone)
        {
            dummy.SetActive(false);
            complete.SetActive(true);
            tick.SetActive(true);
        }
    }

    protected override void OnReset()
    {
        Macaroni.Cheese = null;
        Macaroni.Sauce = null;
        Macaroni.Toppings = new List<ToppingStorage>();
    }

    protected override void OnClicked()
    {
        Macaroni.IsDone = true;
    }
}
