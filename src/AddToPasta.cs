/*
 * Overrides the base AddTopping hook so each topping goes into the Spaghetti store.
 */
using UnityEngine;

public class AddToPasta : AddToPastaBase
{
    protected override void AddTopping(Topping topping)
    {
        Spaghetti.AddTopping(topping);
    }
}
