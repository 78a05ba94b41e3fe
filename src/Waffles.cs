/*
 * Scene-side buttons that set or clear the shared waffle completion flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Waffles : MonoBehaviour
{
	void Start ()
	{
		LoadWaffles ();
	}

	public void LoadWaffles ()
	{
		if (!WafflesStorage.IsInitialized) {
			return;
		}
	}

	public void Save ()
	{
		WafflesStorage.Save ();
	}

	public void Reset ()
	{
		WafflesStorage.Reset ();
	}
}
