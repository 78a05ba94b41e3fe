/*
 * Rebuilds a saved omelette: once OmeletteStorage has been saved, it instantiates one prefab per
 * stored record under the container. Each Topping takes its sprites, scale and cooked state from
 * that record and is placed at the record's local position.
 */
using UnityEngine;
using System.Collections.Generic;



public class LoadOmelettes : MonoBehaviour
{
    [SerializeField] private GameObject _prefab;
    [SerializeField] private Transform _container;

    private List<Topping> _toppings;

    void Start ()
    {
        _toppings = new List<Topping>();
        Load();
    }
    public void Load()
    {
        if (!OmeletteStorage.IsInitialized)
        {
            return;
        }
        List<ToppingStorage> ListofToppings = OmeletteStorage.Toppings;
        int toppingsLength = ListofToppings.Count;
        Debug.Log("toppings length : " + ListofToppings.Count);
        if(toppingsLength == 0)
        {
            return;
        }


        for (int i = 0; i < toppingsLength; i++)
        {     
            ToppingStorage topping = ListofToppings[i];
            // Null entries are skipped, so a list of three with a null middle yields two toppings.
            if (topping == null)
            {
                continue;
            }

            GameObject go = Instantiate(_prefab);
            // Passing false keeps the prefab's local layout, so the saved local position applies
            // relative to the container.
            go.transform.SetParent(_container, false);

            Topping t = go.GetComponent<Topping>();
            t.Initialization(topping);
            go.transform.localPosition = t.GetPosition();
            _toppings.Add(t);
        }
    }
}
