/// <summary>
/// Sends each topping given to the AddTopping override into Macaroni's shared static topping list.
/// </summary>
public class AddToMacaroni : AddToPastaBase {
    protected override void AddTopping(Topping topping)
    {
        Macaroni.AddTopping(topping);
    }
}
