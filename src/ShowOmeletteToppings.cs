/*
 * Moves the first fillingCount toppings out of the container onto fixed position slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowOmeletteToppings : MonoBehaviour
{

    [SerializeField] private Transform _container;
    [SerializeField] private Transform[] _positions;
    [SerializeField] private List<GameObject> _childs = new List<GameObject>();

    public  void Show()
    {
        
        // The toppings are collected first, because reparenting removes children from the
        // container and shifts the indices.
        for (int i = 0; i < OmeletteStorage.fillingCount; i++)
        {
            _childs.Add(_container.GetChild(i).gameObject);
        }
        for (int h = 0; h < OmeletteStorage.fillingCount; h++)
        {
            // Needs at least fillingCount slots. Assigning parent keeps the world position just
            // set.
            _childs[h].transform.position = _positions[h].position;
            _childs[h].transform.parent = _positions[h];
        }
    }
}
