/*
 * Loads a scene by name, directly or through the shared loading screen; the two loading screen
 * methods differ only in the flag passed.
 */
using UnityEngine;

public class SwitchScene : MonoBehaviour
{
	public void LoadLevel (string levelName)
	{
		Application.LoadLevel (levelName);
	}

	public void LoadLevelWithLoadingScreen (string levelName)
	{
		LoadingScreen.Instance.LoadSceneAndShowLoadingScreen (levelName, false);
	}

	public void LoadLevelWithLoadingScreenAndAd (string levelName)
	{
		LoadingScreen.Instance.LoadSceneAndShowLoadingScreen (levelName, true);
	}
}
