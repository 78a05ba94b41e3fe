/*
 * On start, cooks the first fillingCount children of the container at speed 4, so each crossfade
 * ends in about a quarter second. The container needs at least that many children.
 */
using UnityEngine;

public class CookOmeletteToppings : MonoBehaviour
{
    [SerializeField] private Transform _container;

	void Start ()
    {
        for (int i = 0; i < OmeletteStorage.fillingCount; i++)
        {
            Topping t = _container.GetChild(i).gameObject.GetComponent<Topping>();
            t.Cook(4f);
        }
    }
}
