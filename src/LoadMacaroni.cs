/*
 * Rebuilds the macaroni at Start. The cheese and sauce views load their sprites first. Then each
 * topping in the static Macaroni list is spawned as a prefab in the container and initialized from
 * its stored data.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadMacaroni : MonoBehaviour {
    public GameObject _prefab;
	public Transform _container;
    public MacaroniSause Cheese;
    public MacaroniSause Sauce;

    private List<Topping> _toppingList;

    public void Start()
    {
        _toppingList = new List<Topping>();
        Load();
    }

    public void Load()
    {
        Cheese.Load();
        Sauce.Load();
        // Toppings has a public setter and can be set to null; this check keeps the loop from
        // running over a null list.
        if (Macaroni.Toppings == null) return;
        foreach (ToppingStorage topping in Macaroni.Toppings)
        {
            Debug.Log("Topping adding - " + topping);
            var toppingGO = Instantiate(_prefab);
            toppingGO.transform.SetParent(_container, false);
            var toppingScript = toppingGO.GetComponent<Topping>();
            toppingScript.Initialization(topping);
            toppingGO.transform.localPosition = toppingScript.GetPosition();

            _toppingList.Add(toppingScript);
        }
    }
}
