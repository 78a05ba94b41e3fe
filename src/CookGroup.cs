/*
 * Starts the cooking crossfade on every listed topping at once, all at one shared speed.
 */
using UnityEngine;

public class CookGroup : MonoBehaviour
{
    public Topping[] _toppings;
    public float _cookSpeed = 1f;
    
	public void Cook ()
    {
        foreach (Topping t in _toppings)
        {
            t.Cook(_cookSpeed);
        }

	}
}
