/*
 * When destroyed while Easter storage is unsaved, removes its topping from the stored list.
 */
using UnityEngine;

public class RemoveFromEasterToppings : MonoBehaviour
{
  public static bool Saved;

  public void OnDestroy()
  {
    if(Saved == false)
    {
      Topping topping = GetComponent<Topping>();
      EasterStorage.RemoveTopping(topping);
    }
  }
}
