/*
 * Creates a new raw topping under the container at the pointer and adds its record to the pizza.
 * Display shows or hides the spawner image, which starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ToppingSpawner : MonoBehaviour
{
    public GameObject _prefab;
    public Transform _container;
    public Sprite _unCooked;
    public Sprite _cooked;
    private Image _image;

    void Awake()
    {
        _image = GetComponent<Image>();
        Display(false);
    }

    public void Display(bool state)
    {
        Color c = Color.white;
        c.a = state ? 1 : 0;
        _image.color = c;
    }

    public void AddTopping()
    {
        GameObject go = Instantiate(_prefab);
        go.transform.SetParent(_container, false);

        // The main camera turns the pointer's screen position into world space, and the local z is
        // then zeroed as well.
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.z = 0;

        go.transform.position = pos;
        go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, 0);
        Topping t = go.GetComponent<Topping>();

        // The scale is the spawner's own x scale, not the prefab's.
        t.Initialization(_unCooked, _cooked, go.transform.localPosition, transform.localScale.x, false);
        Pizza.AddTopping(t);
    }
}
