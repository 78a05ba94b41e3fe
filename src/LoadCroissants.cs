/*
 * On start, recreates each croissant topping from storage as a prefab child of the container,
 * restoring its saved data and position.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadCroissants : MonoBehaviour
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
    if (CroissantsStorage.Toppings == null)
      return;

    foreach (ToppingStorage topping in CroissantsStorage.Toppings)
    {
      GameObject toppingGO = Instantiate(_prefab);
      toppingGO.transform.SetParent(_container, false);
      Topping toppingScript = toppingGO.GetComponent<Topping>();
      toppingScript.Initialization(topping);
      // Position is read back only after Initialization, since it comes from the restored topping
      // data.
      toppingGO.transform.localPosition = toppingScript.GetPosition();
      _toppingList.Add(toppingScript);
    }
  }
}
