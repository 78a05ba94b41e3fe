/*
 * Loads a level by name from a UI call and first starts an interstitial when the singleton reports
 * one available. In every branch the level is then loaded synchronously straight away, whether or
 * not an ad was started.
 */
using UnityEngine;

public class SwitchSceneAdvert : MonoBehaviour
{
    public void LoadLevel(string level)
    {
        if (HeyzapHandler.Instance == null)
        {
            Debug.Log("Adhandler is null");

            Application.LoadLevel(level);
            return;
        }

        if (HeyzapHandler.Instance.IsInterstitialAvailable())
        {
            HeyzapHandler.Instance.ShowInterstitialAd();
            Application.LoadLevel(level);
        }
        else
        {
            Debug.Log("AD NOT READY");

            Application.LoadLevel(level);
        }
    }
}
