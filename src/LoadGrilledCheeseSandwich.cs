/*
 * Rebuilds the sandwich from static GrilledCheeseSandwichStorage at Start. When storage is
 * initialized, each stored topping becomes a prefab instance in the container, is initialized from
 * its stored data and placed at the position it reports. The second slice is shown afterwards.
 * Start must create the list before Load fills it.
 */
using System.Collections.Generic;
using UnityEngine;
public class LoadGrilledCheeseSandwich : MonoBehaviour
{
	//I realise this could be made into a generic script that both can use
	[SerializeField] private GameObject _prefab;
	[SerializeField] private Transform _container;

    [SerializeField]
    private GameObject _secondSlice;

	private List<Topping> _toppings;

	void Start ()
	{
		_toppings = new List<Topping>();
		Load();
	}

    public void Load()
    {
        if (!GrilledCheeseSandwichStorage.IsInitialized)
        {
            return;
        }

        List<ToppingStorage> toppings = GrilledCheeseSandwichStorage.Toppings;
    	int length = toppings.Count;
        Debug.Log("toppings length : "+toppings.Count);
    	// An initialized sandwich with no toppings returns here, so the second slice stays hidden.
    	if(length == 0) return;
    	for (int i = 0; i < length; i++)
    	{
    	    ToppingStorage topping = toppings[i];

    	    // Null entries are skipped rather than spawned.
    	    if (topping == null)
    	    {
    	        continue;
    	    }

    	    var toppingGO = Instantiate(_prefab);
    	    // Passing false keeps the prefab's local layout instead of preserving its world
    	    // position when reparenting.
    	    toppingGO.transform.SetParent(_container,false);
    	    var toppingScript = toppingGO.GetComponent<Topping>();

            toppingScript.Initialization(topping);
    	    toppingGO.transform.localPosition = toppingScript.GetPosition();

    	    _toppings.Add(toppingScript);
    	}

        if (_secondSlice != null)
        {
            _secondSlice.SetActive(true);
        }
    }
}
