/*
 * Drives a cutting step. Start shows the first hint arrow and records the knives' start positions.
 * clickKnife swaps in the first cut sprite and replaces the first knife with a second one that
 * follows the pointer. Each cutChick call advances the sprite index and sets done at the last
 * sprite. nextStep loads the next scene by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrilledCheeseCut : MonoBehaviour {
	public Camera cam;
	public Transform knife;
	public Transform knife2;
	public Vector3 startknife;
	public Vector3 startknife2;
	public Transform cChick;
	public Sprite[] cChickSp;
	public Transform[] Arrow;
	public Transform Hit1;
	public Transform next;
	/// <summary>
	/// Index of the sprite shown. It starts at 1 because clickKnife shows cChickSp[1], so the first
	/// cutChick shows index 2.
	/// </summary>
	public int cCount = 1;
	public bool done = false;

	// Use this for initialization
	void Start ()
	{
		Arrow[0].gameObject.SetActive (true);
		startknife = knife.transform.position;
		startknife2 = knife2.transform.position;
	}

	public void clickKnife()
	{
		Arrow[0].gameObject.SetActive (false);
		cChick.GetComponent<Image> ().sprite = cChickSp [1];
		knife.gameObject.SetActive (false);
		Hit1.gameObject.SetActive (true);
		// A depth of 10 places the knife 10 units in front of the camera when converting the
		// pointer position.
		knife2.transform.position = cam.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
	}

	public void dragChick()
	{
		knife2.gameObject.SetActive (true);
		knife2.transform.position = cam.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
	}

	public void cutChick ()
	{
		cCount++;
		knife2.gameObject.SetActive (true);
		// Guards the array bound; with 4 sprites, cuts show indexes 2 and 3, and further cuts
		// change nothing.
		if(cCount < cChickSp.Length)
		{
			cChick.GetComponent<Image> ().sprite = cChickSp [cCount];
		}
		// This is an equality check, so done is set only on the cut that reaches the last index;
		// later cuts leave it true because nothing here clears it.
		if (cCount == cChickSp.Length - 1) {
			done = true;
		}
	}

	public void nextStep()
	{
		// The named scene must be included in the build settings for the load to succeed.
		Application.LoadLevel ("GrilledCheeseSandwich2");
	}
}
