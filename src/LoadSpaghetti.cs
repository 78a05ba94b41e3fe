/*
 * Restores a spaghetti scene. The cheese and sauce layers load first, then each stored topping
 * record becomes a prefab instance under the container at its saved local position.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadSpaghetti : MonoBehaviour
{
    public GameObject _prefab;
    public Transform _container;
    public SpagSauce cheese;
    public SpagSauce sauce;
    private List<Topping> _toppingList;

    public void Start ()
    {
        _toppingList = new List<Topping>();
        Load();
    }

    public void Load()
    {
        // Both layer references must be assigned, because they are called without a null check.
        cheese.Load();
        sauce.Load();  

        if(Spaghetti.Toppings == null)
        {
            return;
        }
       

        foreach (ToppingStorage topping in Spaghetti.Toppings)
        {
            Debug.Log("Topping adding- " + topping);

            GameObject go = Instantiate(_prefab);
            go.transform.SetParent(_container, false);

            Topping t = go.GetComponent<Topping>();
            t.Initialization(topping);
            go.transform.localPosition = t.GetPosition();
            _toppingList.Add(t);
        }        
    }
}
