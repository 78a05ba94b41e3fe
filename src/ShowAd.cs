using UnityEngine;

/// <summary>
/// Bridges IAdHandler to the AdsHandler singleton; a missing AdsHandler means no ad is available.
/// </summary>
public class ShowAd : MonoBehaviour, IAdHandler
{
    private const string ErrorMessage = "Ad has error try again later";
    private const string SuccesMessage = "Ad is showed succesfully";

    public bool AdAvailable()
    {
        return AdsHandler.Instance != null ? 
            AdsHandler.Instance.IsInterstitialAdAvailable() : false;
    }

    public void Show(System.Action<string> onAdCompleted)
    {
        var adHandler = AdsHandler.Instance;
        if (adHandler == null)
        {
            this.Raise(onAdCompleted, "Adshandler instance is null");
            return;
        }

        // Handlers are added on every call and never removed, so earlier callbacks can fire again
        // on later ads.
        adHandler.handleFailed += () => this.Raise(onAdCompleted, ErrorMessage);
        adHandler.handleFinished += () => this.Raise(onAdCompleted, SuccesMessage);

        adHandler.LoadAd();
    }

    private void Raise(System.Action<string> handler, string message)
    {
        if (handler != null)
        {
            handler(message);
        }
    }
}
