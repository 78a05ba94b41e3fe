/*
 * Implements IAdHandler for LoadingScreen. Availability is the singleton's interstitial check.
 * Show reports the outcome to the callback as a message string, at once when the singleton is
 * missing, or later from its show-failed or hide event.
 */
using UnityEngine;

/// <summary>
/// Bridges IAdHandler to the HeyzapHandler singleton; a missing HeyzapHandler means no ad is available.
/// </summary>
public class ShowAd : MonoBehaviour, IAdHandler
{
    private const string ErrorMessage = "Ad has error try again later";
    private const string SuccesMessage = "Ad is showed succesfully";

    public bool AdAvailable()
    {
        return HeyzapHandler.Instance != null ? 
            HeyzapHandler.Instance.IsInterstitialAvailable() : false;
    }

    public void Show(System.Action<string> onAdCompleted)
    {
        var adHandler = HeyzapHandler.Instance;
        if (adHandler == null)
        {
            this.Raise(onAdCompleted, "Adshandler instance is null");
            return;
        }

        adHandler.OnInterstitialAdShowFailed += tag => this.Raise(onAdCompleted, ErrorMessage);
        adHandler.OnInterstitialAdHide += tag => this.Raise(onAdCompleted, SuccesMessage);

        adHandler.ShowInterstitialAd();
    }

    private void Raise(System.Action<string> handler, string message)
    {
        if (handler != null)
        {
            handler(message);
        }
    }
}
