/*
 * Restores a pancake scene. The sauce image comes back first. Then one prefab per stored topping
 * record is instantiated under the container, initialized from that record and placed at its saved
 * local position.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadPancakes : MonoBehaviour
{
    [SerializeField] private GameObject _prefab;
    [SerializeField] private Transform _container;
    [SerializeField] private PancakeSaus _saus;

    private List<Topping> _toppingList;
    void Start ()
    {
        _toppingList = new List<Topping>();
        Load();
	}
	
    public void Load()
    {
        // The sauce is optional; without one, only the toppings are restored.
        if(_saus != null)
        {
            _saus.Load();
        }
        if (PancakesStorage.Toppings == null)
        {
            return;
        }
        foreach (ToppingStorage topping in PancakesStorage.Toppings)
        {
            GameObject go = Instantiate(_prefab);
            go.transform.SetParent(_container, false);

            Topping t = go.GetComponent<Topping>();
            t.Initialization(topping);
            go.transform.localPosition = t.GetPosition();
            _toppingList.Add(t);
        }
    }
}
