/*
 * Routes each topping added by the base class into the shared waffle topping list.
 */
using UnityEngine;

public class AddToWaffles : AddToPastaBase
{
	protected override void AddTopping (Topping topping)
	{
		WafflesStorage.AddTopping (topping);
	}
}
