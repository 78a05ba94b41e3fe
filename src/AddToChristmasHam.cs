/*
 * Routes toppings from the AddToPastaBase hook into ChristmasHamStorage's shared list.
 */
using UnityEngine;

public class AddToChristmasHam : AddToPastaBase {

    protected override void AddTopping(Topping topping)
    {
        ChristmasHamStorage.AddTopping(topping);
    }
}
