/*
 * On Start, fetches the HeyzapHandler singleton and calls its Init. Without an instance it logs an
 * error, and the SDK is never started.
 */
using UnityEngine;

public class HeyzapSetup : MonoBehaviour {

    private HeyzapHandler _heyzap;

    private void Start() {
        if(_heyzap == null) {
            _heyzap = HeyzapHandler.Instance;
        }
        if(_heyzap == null) {
            Debug.LogError("Can't find HeyzapHandler instance on " + gameObject + ", did you placed this script on the same gameobject as where the HeyzapHandler script is located?");
            return;
        }
        _heyzap.Init();
    }
}
