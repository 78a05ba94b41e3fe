/// <summary>
/// Shows the complete and tick objects in place of the dummy when sandwich storage is initialized,
/// and reverts them on reset. When clicked, it clears the stored sandwich toppings and flag.
/// </summary>
public class GrilledCheeseSandwichMenu : MainMenuRecipeBase {
    protected override void OnLoad()
    {
        if (GrilledCheeseSandwichStorage.IsInitialized)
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
        GrilledCheeseSandwichStorage.Reset();
    }
}
