/*
 * Wraps the Heyzap ads SDK for the rest of the game as a scene singleton. Init wires the SDK's
 * network, interstitial, incentivized and banner listeners to private dispatchers, then starts the
 * SDK and applies the inspector debug flags. The dispatchers match the SDK's state string and
 * invoke the matching public delegate with the ad tag, which is how HeyzapDebugger and other
 * listeners receive events. The remaining public methods forward fetch, show, availability and
 * banner calls to the SDK. Their tag overloads reject a null tag.
 */
using Heyzap;
using UnityEngine;
using System;

public class HeyzapHandler : MonoBehaviour {

    private const string PublisherID = "YOUR_PUBLISHER_ID";

    [SerializeField] private bool _showMediationTestSuite;
    [SerializeField] private bool _showInternalDebugLogs;
    [SerializeField] private bool _showThirdPartyDebugLogs;

    /// <summary>
    /// Set by the first Awake and read through Instance, which returns null until then.
    /// </summary>
    private static HeyzapHandler _instance;

    #region Delegates
    //Callbacks
    public event Action<string, string> OnNetworkCallback;

    //Interstitial
    public Action<string> OnInterstitialAdAvailable;
    public Action<string> OnInterstitialAdShow;
    public Action<string> OnInterstitialAdHide;
    public Action<string> OnInterstitialAdShowFailed;
    public Action<string> OnInterstitialAdFetchFailed;
    public Action<string> OnInterstitialAdAudioStarted;
    public Action<string> OnInterstitialAdAudioFinished;

    //Banner
    public Action<string> OnBannerAdLoaded;
    public Action<string> OnBannerAdError;
    public Action<string> OnBannerAdLeaveApplication;

    //VideoAd
    public Action<string> OnRewardedVideoAdAvailable;
    public Action<string> OnRewardedVideoAdShow;
    public Action<string> OnRewardedVideoAdHide;
    public Action<string> OnRewardedVideoAdShowFailed;
    public Action<string> OnRewardedVideoAdFetchFailed;
    public Action<string> OnRewardedVideoAdAudioStarted;
    public Action<string> OnRewardedVideoAdAudioFinished;
    public Action<string> OnRewardedVideoAdResultComplete;
    public Action<string> OnRewardedVideoAdResultIncomplete;

    #endregion

    /// <summary>
    /// Readers such as HeyzapSetup and HeyzapDebugger must run after this object's Awake to see a
    /// non-null value.
    /// </summary>
    public static HeyzapHandler Instance {
        get {
            return _instance;
        }
    }

    /// <summary>
    /// When true, Init adds bit 64 to the SDK start options.
    /// </summary>
    [SerializeField] private bool _targetForChildren = true;

    public enum BannerPosition {
        Top,
        Bottom
    }

    /// <summary>
    /// Registers the four listeners, then starts the SDK, then applies the debug settings. Because
    /// the listeners are set first, any callback after Start already has a dispatcher.
    /// </summary>
    public void Init() {
        HeyzapAds.SetNetworkCallbackListener(NetworkCallbackListener);

        HZInterstitialAd.SetDisplayListener(InterstitialAdCallback);

        HZIncentivizedAd.SetDisplayListener(RewardedVideoAdCallback);
        
        HZBannerAd.SetDisplayListener(BannerAdCallback);

        // The start options as a bit mask. Only the 64 bit is ever set here, so the value is
        // either 0 or 64.
        int options = 0;

        if(_targetForChildren) {
            options = options | 64;
        }

        HeyzapAds.Start(PublisherID, options);

        // When enabled in the inspector, opens the SDK's mediation test suite right after start.
        if(_showMediationTestSuite) {
            HeyzapAds.ShowMediationTestSuite();
        }

        // Both calls run on every Init, so a false flag explicitly hides the corresponding SDK
        // logs rather than leaving them as they were.
        InternalDebugLogs(_showInternalDebugLogs);
        ThirdPartyDebugLogs(_showThirdPartyDebugLogs);
    }

    public void InternalDebugLogs(bool isEnabled) {
        if(isEnabled) {
            HeyzapAds.ShowDebugLogs();
        } else {
            HeyzapAds.HideDebugLogs();
        }
    }

    public void ThirdPartyDebugLogs(bool isEnabled) {
        if(isEnabled) {
            HeyzapAds.ShowThirdPartyDebugLogs();
        } else {
            HeyzapAds.HideThirdPartyDebugLogs();
        }
    }

    /// <summary>
    /// Passing true calls PauseExpensiveWork and false resumes it, so callers pass the pause state
    /// directly.
    /// </summary>
    public void ExpensiveWork(bool isPaused) {
        if(isPaused) {
            HeyzapAds.PauseExpensiveWork();
        } else {
            HeyzapAds.ResumeExpensiveWork();
        }
    }

    /// <summary>
    /// Receives every SDK network callback and forwards both strings to OnNetworkCallback
    /// subscribers. With no subscribers, the call is dropped.
    /// </summary>
    public void NetworkCallbackListener(string network, string callback) {
        if(OnNetworkCallback != null) {
            OnNetworkCallback(network, callback);
        }
    }

    #region InterstitialAds

    public void PreloadInterstitialAd() {
        HZInterstitialAd.Fetch();
    }

    public void PreloadInterstitialAd(string tag) {
        HZInterstitialAd.Fetch(tag);
    }

    public void ShowInterstitialAd() {
        HZInterstitialAd.Show();
    }

    /// <summary>
    /// A null tag throws before anything reaches the SDK. Otherwise the tag travels inside an
    /// options object to ShowWithOptions.
    /// </summary>
    public void ShowInterstitialAd(string tag) {
        HZIncentivizedShowOptions showOptions = null;
        if(tag == null) {
            throw new ArgumentNullException("tag");
        }
        showOptions = new HZIncentivizedShowOptions();
        showOptions.Tag = tag;
        HZInterstitialAd.ShowWithOptions(showOptions);
    }

    public bool IsInterstitialAvailable() {
        return HZInterstitialAd.IsAvailable();
    }

    public bool IsInterstitialAvailable(string tag) {
        if(tag == null) {
            throw new ArgumentNullException("tag");
        }
        return HZInterstitialAd.IsAvailable(tag);
    }

    #endregion

    #region BannerAds

    /// <summary>
    /// A null tag leaves options.Tag at whatever HZBannerShowOptions defaults to.
    /// </summary>
    public void ShowBannerAd(BannerPosition position, string tag = null) {
        var options = new HZBannerShowOptions();
        // The enum maps to the SDK's position strings: Top gives "top", and any other value gives
        // "bottom".
        options.Position = position == BannerPosition.Top ? "top" : "bottom";
        if(tag != null) {
            options.Tag = tag;
        }

        HZBannerAd.ShowWithOptions(options);
    }

    public void HideBannerAd() {
        HZBannerAd.Hide();
    }

    public void DestroyBannerAd() {
        HZBannerAd.Destroy();
    }

    #endregion

    #region RewardedVideoAds

    public void PreloadRewardedVideoAd() {
        HZIncentivizedAd.Fetch();
    }

    public void PreloadRewardedVideoAd(string tag) {
        HZIncentivizedAd.Fetch(tag);
    }

    /// <summary>
    /// Checks availability first, so with nothing fetched the call does nothing. Callers learn the
    /// outcome only through IsRewardedVideoAvailable or the events.
    /// </summary>
    public void ShowRewardedVideoAds() {
        if(HZIncentivizedAd.IsAvailable()) {
            HZIncentivizedAd.Show();
        }
    }

    /// <summary>
    /// Follows the same null rule as the other tag overloads, and shows only when an ad for that
    /// tag is available.
    /// </summary>
    public void ShowRewardedVideoAds(string tag) {
        HZIncentivizedShowOptions showOptions = null;
        if(tag == null) {
            throw new ArgumentNullException("tag");
        }
        showOptions = new HZIncentivizedShowOptions();
        showOptions.Tag = tag;
        if(HZIncentivizedAd.IsAvailable(tag)) {
            HZIncentivizedAd.ShowWithOptions(showOptions);
        }
    }

    public bool IsRewardedVideoAvailable() {
        return HZIncentivizedAd.IsAvailable();
    }

    public bool IsRewardedVideoAvailable(string tag) {
        if(tag == null) {
            throw new ArgumentNullException("tag");
        }
        return HZIncentivizedAd.IsAvailable(tag);
    }

    #endregion

    #region MonoBehaviour

    /// <summary>
    /// The first instance wins. A later HeyzapHandler destroys its whole GameObject, including any
    /// other components on it, and leaves _instance pointing at the first.
    /// </summary>
    private void Awake() {
        if(Instance != null) {
            Destroy(gameObject);
            return;
        }
        _instance = this;
    }

    #endregion

    #region Callbacks

    /// <summary>
    /// The dispatchers compare adState with each known state in turn. The strings are distinct, so
    /// at most one delegate fires per call, and unknown states are only logged.
    /// </summary>
    private void BannerAdCallback(string adState, string adTag) {
        Debug.Log("BannerAdCallback AdState : " + adState + " - AdTag : " + adTag);
        if(adState.Equals("banner-loaded") && OnBannerAdLoaded != null) {
            OnBannerAdLoaded(adTag);
        }
        // The SDK's banner fetch failure is passed on as OnBannerAdError.
        if(adState.Equals("banner-fetch_failed") && OnBannerAdError != null) {
            OnBannerAdError(adTag);
        }
        if(adState.Equals("leave_application") && OnBannerAdLeaveApplication != null) {
            OnBannerAdLeaveApplication(adTag);
        }
    }

    private void InterstitialAdCallback(string adState, string adTag) {
        Debug.Log("InterstitialAdCallback AdState : " + adState + " - AdTag : " + adTag);
        if(adState.Equals("show") && OnInterstitialAdShow != null) {
            OnInterstitialAdShow(adTag);
        }
        if(adState.Equals("available") && OnInterstitialAdAvailable != null) {
            OnInterstitialAdAvailable(adTag);
        }
        if(adState.Equals("hide") && OnInterstitialAdHide != null) {
            OnInterstitialAdHide(adTag);
        }
        // "failed" maps to the ShowFailed delegate, while "fetch_failed" below maps to
        // FetchFailed.
        if(adState.Equals("failed") && OnInterstitialAdShowFailed != null) {
            OnInterstitialAdShowFailed(adTag);
        }
        if(adState.Equals("fetch_failed") && OnInterstitialAdFetchFailed != null) {
            OnInterstitialAdFetchFailed(adTag);
        }
        if(adState.Equals("audio_starting") && OnInterstitialAdAudioStarted != null) {
            OnInterstitialAdAudioStarted(adTag);
        }
        if(adState.Equals("audio_finished") && OnInterstitialAdAudioFinished != null) {
            OnInterstitialAdAudioFinished(adTag);
        }
    }

    /// <summary>
    /// Uses the same state strings as interstitials, plus the two incentivized result states,
    /// complete and incomplete.
    /// </summary>
    private void RewardedVideoAdCallback(string adState, string adTag) {
        Debug.Log("RewardedVideoAdCallback AdState : " + adState + " - AdTag : " + adTag);
        if(adState.Equals("show") && OnRewardedVideoAdShow != null) {
            OnRewardedVideoAdShow(adTag);
        }

        if(adState.Equals("available") && OnRewardedVideoAdAvailable != null) {
            OnRewardedVideoAdAvailable(adTag);
        }

        if(adState.Equals("hide") && OnRewardedVideoAdHide != null) {
            OnRewardedVideoAdHide(adTag);
        }

        if(adState.Equals("failed") && OnRewardedVideoAdShowFailed != null) {
            OnRewardedVideoAdShowFailed(adTag);
        }

        if(adState.Equals("fetch_failed") && OnRewardedVideoAdFetchFailed != null) {
            OnRewardedVideoAdFetchFailed(adTag);
        }

        if(adState.Equals("audio_starting") && OnRewardedVideoAdAudioStarted != null) {
            OnRewardedVideoAdAudioStarted(adTag);
        }

        if(adState.Equals("audio_finished") && OnRewardedVideoAdAudioFinished != null) {
            OnRewardedVideoAdAudioFinished(adTag);
        }

        if(adState.Equals("incentivized_result_complete") && OnRewardedVideoAdResultComplete != null) {
            OnRewardedVideoAdResultComplete(adTag);
        }

        if(adState.Equals("incentivized_result_incomplete") && OnRewardedVideoAdResultIncomplete != null) {
            OnRewardedVideoAdResultIncomplete(adTag);
        }
    }

    #endregion
}
