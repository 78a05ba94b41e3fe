/*
 * Rebuilds a saved waffle on scene start: restores the sauce, then creates one prefab per stored
 * topping and places it at the position that topping kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadWaffles : MonoBehaviour
{
	[SerializeField]
	GameObject prefab;
	[SerializeField]
	Transform container;
	[SerializeField]
	WafflesSaus saus;

	List<Topping> toppingList;

	void Start ()
	{
		toppingList = new List<Topping> ();
		Load ();
	}

	public void Load ()
	{
		if (saus != null) {
			saus.Load ();
		}

		if (WafflesStorage.Toppings == null) {
			return;
		}

		// Each call adds new objects, so calling Load twice duplicates the toppings.
		foreach (ToppingStorage t in WafflesStorage.Toppings) {
			GameObject obj = Instantiate (prefab);
			obj.transform.SetParent (container, false);
			Topping topping = obj.GetComponent<Topping> ();
			topping.Initialization (t);
			obj.transform.localPosition = topping.GetPosition ();
			toppingList.Add (topping);
		}
	}
}
