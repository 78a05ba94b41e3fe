/*
 * Shows one slot per saved ingredient, each with the sprite at its saved index; with nothing saved
 * the count is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sushi : MonoBehaviour
{
	public Sprite[] sprites;
	public Image[] slots;

	// Use this for initialization
	void Start ()
	{
		LoadSushi ();
	}

	public void LoadSushi ()
	{
		for (int i = 0; i < SushiSaved.itemAmount; i++) {
			slots [i].gameObject.SetActive (true);
			slots [i].sprite = sprites [SushiSaved.IDS [i]];
		}
	}
}
