/*
 * Waits _waitTime seconds after start, then loads _levelToLoad through the loading screen; with no
 * SwitchScene assigned it only waits.
 */
using UnityEngine;
using System.Collections;

public class AutomaticSceneSwitch : MonoBehaviour
{
	[SerializeField]
	private SwitchScene _switchScene;
	[SerializeField]
	private float _waitTime = 1;
	[SerializeField]
	private string _levelToLoad = "Home";

	IEnumerator Start ()
	{
		yield return new WaitForSeconds (_waitTime);

		if (_switchScene != null) {
			_switchScene.LoadLevelWithLoadingScreen (_levelToLoad);
		}
	}
}
