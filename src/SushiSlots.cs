/*
 * Collects up to four ingredients, showing each in the next slot and recording its ID; Save
 * publishes them to SushiSaved.
 */
using UnityEngine;
using UnityEngine.UI;

public class SushiSlots : MonoBehaviour
{
	const int maxSlots = 3;
	public Image[] slots;
	int[] IDS;

	int itemsAdded;

	// Use this for initialization
	void Start ()
	{
		IDS = new int[4];
	}

	public void AddIngredient (SushiTopping topping)
	{
		// Indexes 0 to 3 pass; this returns only once four are added.
		if (itemsAdded > maxSlots) {
			return;
		}

		IDS [itemsAdded] = topping.ID;
		slots [itemsAdded].sprite = topping.sprite;
		slots [itemsAdded].SetNativeSize ();
		slots [itemsAdded].gameObject.SetActive (true);
		itemsAdded++;
	}

	public void Save ()
	{
		// The array is shared, not copied.
		SushiSaved.IDS = IDS;
		SushiSaved.itemAmount = itemsAdded;
		SushiSaved.Save ();
	}
}
