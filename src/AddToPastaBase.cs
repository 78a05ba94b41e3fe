/*
 * Spawns topping prefabs under a container at the mouse position, set up with this object's two
 * sprites; AddTopping also passes the Topping to an overridable hook, InstantiateTopping does not.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddToPastaBase : MonoBehaviour
{
	public GameObject _prefab;

	public Transform _container;
	public Sprite _unCooked;
	public Sprite _cooked;
	public bool _hideOnStart = true;

	protected Image _image;

	protected void Awake ()
	{
		_image = GetComponent<Image> ();

		if (_hideOnStart) {
			Display (false);
		}
	}

	protected virtual void AddTopping (Topping topping)
	{
	}

	/// <summary>
	/// Only alpha changes, to 1 or 0, so a hidden object stays active.
	/// </summary>
	public void Display (bool state)
	{
		Color c = Color.white;
		c.a = state ? 1 : 0;
		_image.color = c;
	}

	public void AddTopping ()
	{
		GameObject obj = Instantiate (_prefab);
		obj.transform.SetParent (_container, false);
		// World z is cleared here and again in local space, so the topping lies in the container's
		// plane.
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		pos.z = 0;
		obj.transform.position = pos;
		obj.transform.localPosition = new Vector3 (
			obj.transform.localPosition.x,
			obj.transform.localPosition.y,
			0);


		Topping topping = obj.GetComponent<Topping> ();
		// Gets the corrected local position and this object's x scale.
		topping.Initialization (_unCooked, _cooked, obj.transform.localPosition, transform.localScale.x, false);
		AddTopping (topping);
	}

	public void InstantiateTopping ()
	{
		GameObject obj = Instantiate (_prefab);
		obj.transform.SetParent (_container, false);
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		pos.z = 0;
		obj.transform.position = pos;
		obj.transform.localPosition = new Vector3 (
			obj.transform.localPosition.x,
			obj.transform.localPosition.y,
			0);

		Topping topping = obj.GetComponent<Topping> ();
		topping.Initialization (_unCooked, _cooked, obj.transform.localPosition, transform.localScale.x, false);
	}
}
