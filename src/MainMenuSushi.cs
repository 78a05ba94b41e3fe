/*
 * On start, swaps the placeholder for the finished view and tick once sushi has been saved.
 */
using UnityEngine;

public class MainMenuSushi : MonoBehaviour
{
	public GameObject dummy;
	public GameObject complete;
	public GameObject tick;

	void Start ()
	{
		if (SushiSaved.isInitialized) {
			dummy.SetActive (false);
			complete.SetActive (true);
			tick.SetActive (true);
		}
	}
}
