/*
 * On start, rebuilds the stored Christmas ham toppings by spawning one prefab per stored entry
 * under the container, then restoring its state and position.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadChristmasHam : MonoBehaviour
{
  [SerializeField] private GameObject _prefab;
  [SerializeField] private Transform _container;
  private List<Topping> _toppingList;

  void Start()
  {
    _toppingList = new List<Topping>();
    Load();
  }

  public void Load()
  {
    if (ChristmasHamStorage.Toppings == null)
      return;

    foreach (ToppingStorage topping in ChristmasHamStorage.Toppings)
    {
      GameObject toppingGO = Instantiate(_prefab);
      // Passing false keeps the prefab's local layout, so the stored local position applies inside
      // the container.
      toppingGO.transform.SetParent(_container, false);
      Topping toppingScript = toppingGO.GetComponent<Topping>();
      toppingScript.Initialization(topping);
      toppingGO.transform.localPosition = toppingScript.GetPosition();
      _toppingList.Add(toppingScript);
    }
  }
}
