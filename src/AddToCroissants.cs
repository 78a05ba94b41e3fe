/*
 * Sends each topping passed to AddTopping into the static croissant storage list.
 */
using UnityEngine;

public class AddToCroissants : AddToPastaBase
{
  protected override void AddTopping(Topping topping)
  {
    CroissantsStorage.AddTopping(topping);
  }
}
