/*
 * Connects UI callbacks to the static Easter storage. Toppings go to its list. Each colour setter
 * writes one slot of the egg or stripe colour arrays, using the Top, Middle and Bottom indices 0,
 * 1 and 2.
 */
using UnityEngine;

public class AddToEasterToppings : AddToPastaBase
{
  protected override void AddTopping(Topping topping)
  {
    EasterStorage.AddTopping(topping);
  }

  public void SetTopEggColor(Color color)
  {
    EasterStorage.SetEggColor(EasterStorage.Top, color);
  }

  public void SetMiddleEggColor(Color color)
  {
    EasterStorage.SetEggColor(EasterStorage.Middle, color);
  }

  public void SetBottomEggColor(Color color)
  {
    EasterStorage.SetEggColor(EasterStorage.Bottom, color);
  }

  public void SetTopStripeColor(Color color)
  {
    EasterStorage.SetStripeColor(EasterStorage.Top, color);
  }

  public void SetMiddleStripeColor(Color color)
  {
    EasterStorage.SetStripeColor(EasterStorage.Middle, color);
  }

  public void SetBottomStripeColor(Color color)
  {
    EasterStorage.SetStripeColor(EasterStorage.Bottom, color);
  }

  /// <summary>
  /// The stripe type picks which row of stripes the Easter loader shows, and it is compared against
  /// the same 0 to 2 indices.
  /// </summary>
  public void SetStripeType(int type)
  {
    EasterStorage.SetStripeType(type);
  }
}
