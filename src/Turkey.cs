/*
 * Scene buttons that set or clear the shared turkey completion flag.
 */
using UnityEngine;

public class Turkey : MonoBehaviour
{
	public void Save ()
	{
		TurkeyStorage.Save ();
	}

	public void Reset ()
	{
		TurkeyStorage.Reset ();
	}
}
