/*
 * Overrides the base AddTopping hook so each topping goes into OmeletteStorage.
 */
using UnityEngine;
public class AddToOmelette : AddToPastaBase
{
    protected override void AddTopping(Topping topping)
    {
        OmeletteStorage.AddTopping(topping);
    }
}
