/// <summary>
/// Sends each topping given to the AddTopping override into GrilledCheeseSandwichStorage's shared
/// static topping list.
/// </summary>
public class AddToGrilledCheeseSandwich : AddToPastaBase {
    protected override void AddTopping(Topping topping)
    {
        GrilledCheeseSandwichStorage.AddTopping(topping);
    }
}
