/*
 * Menu entry for the pie. Saved pies show finished with a tick, and reset restores the
 * placeholder. Clicking clears the saved flag but keeps the sprite.
 */
using UnityEngine;

public class PumkinPieMenu : MainMenuRecipeBase
{
    protected override void OnLoad()
    {
        if (PumkinPieStorage.IsInitialized)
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
        PumkinPieStorage.IsInitialized = false;
    }
}
