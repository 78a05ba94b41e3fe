/*
 * Shows the finished pizza and a tick on the menu once the pizza has been cooked. Reset clears
 * every shared Pizza field and gives it a fresh, empty topping list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MainMenuPizza : MonoBehaviour
{
    public GameObject dummy;
    public GameObject complete;
    public GameObject tick;

    // Use this for initialization
    void Start ()
    {
        if (Pizza.isCooked)
        {
            dummy.SetActive(false);
            complete.SetActive(true);
            tick.SetActive(true);
        }
    }
	
    /// <summary>
    /// Only the stored data is cleared; the menu objects keep their current state.
    /// </summary>
    public void Reset()
    {
        Pizza.cheese = null;
        Pizza.cheeseCooked = null;
        Pizza.sauce = null;
        Pizza.Toppings = new List<ToppingStorage>();
        Pizza.isCooked = false;       
    }
    
}
