/*
 * Overrides the base AddTopping hook so each topping goes into PancakesStorage.
 */
using UnityEngine;
public class AddToPancakes : AddToPastaBase
{
    protected override void AddTopping(Topping topping)
    {
        PancakesStorage.AddTopping(topping);
    }
}
