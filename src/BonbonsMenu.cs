/*
 * Main-menu tile state for bonbons: a saved recipe shows the completed art and tick instead of the
 * dummy, OnReset restores the placeholder, and a click resets BonbonsStorage.
 */
using UnityEngine;

public class BonbonsMenu : MainMenuRecipeBase {

    protected override void OnLoad()
    {
        if(BonbonsStorage.IsInitialized)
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
    }

    protected override void OnClicked()
    {
        BonbonsStorage.Reset();
    }
}
