/*
 * Simulates an ad provider behind IAdHandler. Show either fails at random and reports an error
 * straight away, or shows AdCanvas and after a random 1–3 second delay reports success. After
 * reporting success it hides the canvas and drops the stored callback.
 */
using UnityEngine;
using System;

public class FakeAd : MonoBehaviour, IAdHandler {

    private const int Max = 100;
    private const int Min = 0;
    private const string ErrorMessage = "Ad has error try again later";
    private const string SuccesMessage = "Ad is showed succesfully";

    public GameObject AdCanvas;

    private Action<string> _callback;

    #region IAdHandler implementation

    public bool AdAvailable() {
        return true;
    }

    public void Show(Action<string> onAdCompleted) {
        if(AdHasError()) {
            if(onAdCompleted != null) {
                onAdCompleted(ErrorMessage);
            }
            return;
        }
        // The callback is stored only on the success path. A second Show before ShowAd fires
        // overwrites it and schedules another ShowAd, and that later ShowAd finds a null callback.
        _callback = onAdCompleted;
        if(AdCanvas != null) {
            AdCanvas.SetActive(true);
        }
        // Invoke finds ShowAd by this name string, so renaming the method means updating the
        // string too.
        Invoke("ShowAd", UnityEngine.Random.Range(1f, 3f));
    }

    #endregion

    private void ShowAd() {
        if(_callback != null) {
            _callback(SuccesMessage);
        }

        if(AdCanvas != null) {
            AdCanvas.SetActive(false);
        }
        _callback = null;
    }

    private bool AdHasError() {
        // Integer Range excludes Max, so the roll is 0–99 and values 76–99 fail. That is 24 of 100
        // outcomes, about a 24% error rate.
        return UnityEngine.Random.Range(Min, Max) > 75;
    }
}
