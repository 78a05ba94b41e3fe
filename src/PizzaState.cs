/*
 * Rebuilds and cooks the pizza scene. Start restores cheese, sauce, the cooked overlay and one
 * prefab per stored topping. Cook crossfades the cheese and those toppings and fades in the
 * overlay, then fires OnCooked and marks the pizza cooked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

public class PizzaState : MonoBehaviour
{
    public GameObject _prefab;
    public Transform _container;
    public Sauce cheese;
    public Sauce sauce;
    public float _cookSpeed;
    public Image _cookedImage;
    public UnityEvent OnCooked;
    /// <summary>
    /// Holds only the toppings created in LoadPizza, and Cook acts on these alone.
    /// </summary>
    private List<Topping> _toppingList;

    public void Start ()
    {
        _toppingList = new List<Topping>();
        LoadPizza();
    }
	
    public void LoadPizza()
    {
        cheese.Load();
        sauce.Load();

        if(Pizza.isCooked)
        {
            _cookedImage.color = Color.white;
        }

        if(Pizza.Toppings == null)
        {
            return;
        }

        foreach (ToppingStorage topping in Pizza.Toppings)
        {
            GameObject go = Instantiate(_prefab);
            // Keeping the local layout lets the saved local position apply relative to the
            // container.
            go.transform.SetParent(_container, false);

            Topping t = go.GetComponent<Topping>();
            t.Initialization(topping);
            go.transform.localPosition = t.GetPosition();
            _toppingList.Add(t);
        }     
    }

    public void Cook()
    {
        // The cheese cooks only if a cooked cheese sprite was picked.
        if(Pizza.cheeseCooked != null)
        {
            cheese.Cook(_cookSpeed);
        }
        foreach (Topping t in _toppingList)
        {
            t.Cook(_cookSpeed);
        }

        StartCoroutine(CookAnimation(_cookSpeed));
    }

    IEnumerator CookAnimation(float speed)
    {
        Color colour = Color.white;
        float alpha = 0f;

        // At _cookSpeed 1 the overlay takes about one second. The speed must be positive for the
        // loop to end.
        while (alpha <= 0.99f)
        {
            alpha += speed * Time.deltaTime;
            colour.a = alpha;
            _cookedImage.color = colour;
            yield return new WaitForEndOfFrame();
        }

        if(OnCooked != null)
        {
            OnCooked.Invoke();
        }

        // This is set after the event, so listeners still see the pizza as uncooked.
        Pizza.isCooked = true;
    }
}
