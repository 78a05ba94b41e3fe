/*
 * Static record of the saved sushi ingredient indexes and count; Save and Reset only toggle
 * isInitialized.
 */
using UnityEngine;

public static class  SushiSaved
{
	public static int itemAmount;
	public static int[] IDS;
	public static bool isInitialized;

	public static void Save ()
	{
		isInitialized = true;
	}

	public static void Reset ()
	{
		isInitialized = false;
	}
}
