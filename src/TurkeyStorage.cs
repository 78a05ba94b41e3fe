/*
 * Static turkey completion flag, kept across scene loads; Save sets it, Reset clears it.
 */
using UnityEngine;

public class TurkeyStorage
{
	public static bool IsInitialized;

	public static void Save ()
	{
		IsInitialized = true;
	}

	public static void Reset ()
	{
		IsInitialized = false;
	}
}
