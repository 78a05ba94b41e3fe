/*
 * Fills the base menu hooks for spaghetti. The finished image shows when isDone is set, clicking
 * sets it, and reset clears cheese, sauce and toppings.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuSpaghetti : MainMenuRecipeBase
{

    protected override void OnLoad()
    {
        if (Spaghetti.isDone)
        {
            dummy.SetActive(false);
            complete.SetActive(true);
            tick.SetActive(true);
        }
    }

    /// <summary>
    /// isDone is left unchanged here.
    /// </summary>
    protected override void OnReset()
    {
        Spaghetti.cheese = null;
        Spaghetti.sauce = null;
        Spaghetti.Toppings = new List<ToppingStorage>();
    }

    protected override void OnClicked()
    {
        Spaghetti.isDone = true;
    }
}
