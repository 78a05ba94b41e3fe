/*
 * Logs ad lifecycle events raised by the HeyzapHandler singleton to the Unity console, filtered
 * per ad type by a flags setting. On enable it caches HeyzapHandler.Instance and subscribes a
 * private handler to each interstitial, rewarded video, banner and network delegate. On disable it
 * removes those same handlers. Each handler tests _debugMode when the event arrives, so changing
 * the mode through SetDebugMode or the inspector changes the filtering without touching the
 * subscriptions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeyzapDebugger : MonoBehaviour {

    /// <summary>
    /// Cached on the first enable and reused afterwards, so subscribe and unsubscribe act on the
    /// same handler object. It stays null if no HeyzapHandler has run Awake yet, and then every
    /// register and unregister step returns early.
    /// </summary>
    private HeyzapHandler _heyzap;

    /// <summary>
    /// A bitwise combination of DebugMode flags. Off (0) suppresses every log, because each check
    /// below then masks to zero.
    /// </summary>
    [SerializeField] private DebugMode _debugMode;

    /// <summary>
    /// Each base member owns one bit (1, 2, 4, 8) so they can be OR-ed together. The named
    /// combinations give common sets an inspector entry and add no behaviour.
    /// </summary>
    [System.FlagsAttribute]
    public enum DebugMode {
        Off = 0,
        Interstitial = 1,
        RewardedVideo = 2,
        Banner = 4,
        Network = 8,

        Interstitial_RewardedVideo = Interstitial | RewardedVideo,
        Interstitial_Banner = Interstitial | Banner,
        RewardedVideo_Banner = RewardedVideo | Banner,
        Interstitial_RewardedVideo_Network = Interstitial | RewardedVideo | Network,
        Interstitial_Banner_Network = Interstitial | Banner | Network,
        RewardedVideo_Banner_Network = RewardedVideo | Banner | Network,
        All = Interstitial | RewardedVideo | Banner | Network
    }

    /// <summary>
    /// Registration re-runs on every enable, and OnDisable removes the handlers, so enable and
    /// disable cycles don't stack duplicate subscriptions. If the instance was still null at the
    /// first enable, a later re-enable retries the lookup.
    /// </summary>
    private void OnEnable() {
        if(_heyzap == null) {
            _heyzap = HeyzapHandler.Instance;
        }
        RegisterCallbacks();
    }

    private void OnDisable() {
        UnRegisterCallbacks();
    }

    /// <summary>
    /// Takes effect on the next event without re-registering, because the handlers read _debugMode
    /// at call time.
    /// </summary>
    public void SetDebugMode(DebugMode debugMode) {
        _debugMode = debugMode;
    }

    /// <summary>
    /// True when the Interstitial bit is set, whatever else is set. For Interstitial_Banner (1 | 4
    /// = 5), 5 &amp; 1 = 1 passes, while DebugRewardedVideo gives 5 &amp; 2 = 0 and fails.
    /// </summary>
    private bool DebugInterstitial(DebugMode debugMode) {
        return ((debugMode & DebugMode.Interstitial) == DebugMode.Interstitial);
    }

    private bool DebugRewardedVideo(DebugMode debugMode) {
        return ((debugMode & DebugMode.RewardedVideo) == DebugMode.RewardedVideo);
    }

    private bool DebugBanner(DebugMode debugMode) {
        return ((debugMode & DebugMode.Banner) == DebugMode.Banner);
    }

    private bool DebugNetwork(DebugMode debugMode) {
        return ((debugMode & DebugMode.Network) == DebugMode.Network);
    }

    #region Callbacks

    /// <summary>
    /// Subscribes all four groups. Each group checks _heyzap itself, so calling this with no
    /// handler does nothing.
    /// </summary>
    private void RegisterCallbacks() {
        RegisterInterstitialAdCallbacks();
        RegisterRewardedVideoAdCallbacks();
        RegisterBannerAdCallbacks();
        RegisterNetworkCallbacks();
    }

    /// <summary>
    /// Must mirror RegisterCallbacks. A handler added there but not removed here would stay in
    /// HeyzapHandler's delegates and keep logging after this component is disabled.
    /// </summary>
    private void UnRegisterCallbacks() {
        UnRegisterInterstitialAdCallbacks();
        UnRegisterRewardedVideoAdCallbacks();
        UnRegisterBannerAdCallbacks();
        UnRegisterNetworkCallbacks();
    }

    /// <summary>
    /// Adds the seven interstitial handlers; each one logs only when the Interstitial flag is set.
    /// </summary>
    private void RegisterInterstitialAdCallbacks() {
        if(_heyzap == null) {
            return;
        }
        // Logs the handler object whenever interstitial registration goes ahead, regardless of
        // _debugMode.
        Debug.Log("Heyzap : " + _heyzap);
        _heyzap.OnInterstitialAdAudioFinished += OnInterstitialAdAudioFinished;
        _heyzap.OnInterstitialAdAudioStarted += OnInterstitialAdAudioStarted;
        _heyzap.OnInterstitialAdAvailable += OnInterstitialAdAvailable;
        _heyzap.OnInterstitialAdFetchFailed += OnInterstitialAdFetchFailed;
        _heyzap.OnInterstitialAdHide += OnInterstitialAdHide;
        _heyzap.OnInterstitialAdShow += OnInterstitialAdShow;
        _heyzap.OnInterstitialAdShowFailed += OnInterstitialAdShowFailed;
    }

    /// <summary>
    /// Removal uses the same method groups as registration. Delegate removal matches by target and
    /// method, so these lines undo the additions exactly.
    /// </summary>
    private void UnRegisterInterstitialAdCallbacks() {
        if(_heyzap == null) {
            return;
        }
        _heyzap.OnInterstitialAdAudioFinished -= OnInterstitialAdAudioFinished;
        _heyzap.OnInterstitialAdAudioStarted -= OnInterstitialAdAudioStarted;
        _heyzap.OnInterstitialAdAvailable -= OnInterstitialAdAvailable;
        _heyzap.OnInterstitialAdFetchFailed -= OnInterstitialAdFetchFailed;
        _heyzap.OnInterstitialAdHide -= OnInterstitialAdHide;
        _heyzap.OnInterstitialAdShow -= OnInterstitialAdShow;
        _heyzap.OnInterstitialAdShowFailed -= OnInterstitialAdShowFailed;
    }

    /// <summary>
    /// The interstitial handlers below share one shape: the tag from HeyzapHandler is formatted
    /// into a message only when the Interstitial bit is set.
    /// </summary>
    private void OnInterstitialAdAvailable(string adTag) {
        if(DebugInterstitial(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd Available with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdShow(string adTag) {
        if(DebugInterstitial(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd Show with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdHide(string adTag) {
        if(DebugInterstitial(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd Hide with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdShowFailed(string adTag) {
        if(DebugInterstitial(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd ShowFailed with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdFetchFailed(string adTag) {
        if(DebugInterstitial(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd FetchFailed with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdAudioStarted(string adTag) {
        if(DebugInterstitial(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd AudioStarted with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdAudioFinished(string adTag) {
        if(DebugInterstitial(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd AudioFinished with tag {0}", adTag));
        }
    }

    /// <summary>
    /// Rewarded video has nine events: the seven interstitial ones plus ResultComplete and
    /// ResultIncomplete.
    /// </summary>
    private void RegisterRewardedVideoAdCallbacks() {
        if(_heyzap == null) {
            return;
        }
        _heyzap.OnRewardedVideoAdAudioFinished += OnRewardedVideoAdAudioFinished;
        _heyzap.OnRewardedVideoAdAudioStarted += OnRewardedVideoAdAudioStarted;
        _heyzap.OnRewardedVideoAdAvailable += OnRewardedVideoAdAvailable;
        _heyzap.OnRewardedVideoAdFetchFailed += OnRewardedVideoAdFetchFailed;
        _heyzap.OnRewardedVideoAdHide += OnRewardedVideoAdHide;
        _heyzap.OnRewardedVideoAdResultComplete += OnRewardedVideoAdResultComplete;
        _heyzap.OnRewardedVideoAdResultIncomplete += OnRewardedVideoAdResultIncomplete;
        _heyzap.OnRewardedVideoAdShow += OnRewardedVideoAdShow;
        _heyzap.OnRewardedVideoAdShowFailed += OnRewardedVideoAdShowFailed;
    }

    /// <summary>
    /// Removes the nine rewarded video handlers, in step with the registration list above.
    /// </summary>
    private void UnRegisterRewardedVideoAdCallbacks() {
        if(_heyzap == null) {
            return;
        }
        _heyzap.OnRewardedVideoAdAudioFinished -= OnRewardedVideoAdAudioFinished;
        _heyzap.OnRewardedVideoAdAudioStarted -= OnRewardedVideoAdAudioStarted;
        _heyzap.OnRewardedVideoAdAvailable -= OnRewardedVideoAdAvailable;
        _heyzap.OnRewardedVideoAdFetchFailed -= OnRewardedVideoAdFetchFailed;
        _heyzap.OnRewardedVideoAdHide -= OnRewardedVideoAdHide;
        _heyzap.OnRewardedVideoAdResultComplete -= OnRewardedVideoAdResultComplete;
        _heyzap.OnRewardedVideoAdResultIncomplete -= OnRewardedVideoAdResultIncomplete;
        _heyzap.OnRewardedVideoAdShow -= OnRewardedVideoAdShow;
        _heyzap.OnRewardedVideoAdShowFailed -= OnRewardedVideoAdShowFailed;
    }

    private void OnRewardedVideoAdAvailable(string adTag) {
        if(DebugRewardedVideo(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd Available with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdShow(string adTag) {
        if(DebugRewardedVideo(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd Show with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdHide(string adTag) {
        if(DebugRewardedVideo(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd Hide with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdShowFailed(string adTag) {
        if(DebugRewardedVideo(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd ShowFailed with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdFetchFailed(string adTag) {
        if(DebugRewardedVideo(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd FetchFailed with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdAudioStarted(string adTag) {
        if(DebugRewardedVideo(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd AudioStarted with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdAudioFinished(string adTag) {
        if(DebugRewardedVideo(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd AudioFinished with tag {0}", adTag));
        }
    }

    /// <summary>
    /// Raised by HeyzapHandler for the incentivized complete result state, and logged under the
    /// RewardedVideo bit like the other rewarded events.
    /// </summary>
    private void OnRewardedVideoAdResultComplete(string adTag) {
        if(DebugRewardedVideo(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd ResultComplete with tag {0}", adTag));
        }
    }

    /// <summary>
    /// The counterpart for the incomplete result state.
    /// </summary>
    private void OnRewardedVideoAdResultIncomplete(string adTag) {
        if(DebugRewardedVideo(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd ResultIncomplete with tag {0}", adTag));
        }
    }

    /// <summary>
    /// Banner has three events. OnBannerAdError is raised by HeyzapHandler for the banner fetch
    /// failure state.
    /// </summary>
    private void RegisterBannerAdCallbacks() {
        if(_heyzap == null) {
            return;
        }
        _heyzap.OnBannerAdError += OnBannerAdError;
        _heyzap.OnBannerAdLeaveApplication += OnBannerAdLeaveApplication;
        _heyzap.OnBannerAdLoaded += OnBannerAdLoaded;
    }

    private void UnRegisterBannerAdCallbacks() {
        if(_heyzap == null) {
            return;
        }
        _heyzap.OnBannerAdError -= OnBannerAdError;
        _heyzap.OnBannerAdLeaveApplication -= OnBannerAdLeaveApplication;
        _heyzap.OnBannerAdLoaded -= OnBannerAdLoaded;
    }

    private void OnBannerAdLoaded(string adTag) {
        if(DebugBanner(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - BannerAd Loaded with tag {0}", adTag));
        }
    }

    private void OnBannerAdError(string adTag) {
        if(DebugBanner(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - BannerAd Error with tag {0}", adTag));
        }
    }

    private void OnBannerAdLeaveApplication(string adTag) {
        if(DebugBanner(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - BannerAd LeaveApplication with tag {0}", adTag));
        }
    }

    /// <summary>
    /// OnNetworkCallback is declared as an event on HeyzapHandler, so only += and -= are allowed
    /// from here, unlike the plain delegate fields used above.
    /// </summary>
    private void RegisterNetworkCallbacks() {
        if(_heyzap == null) {
            return;
        }
        _heyzap.OnNetworkCallback += OnNetworkCallback;
    }

    private void UnRegisterNetworkCallbacks() {
        if(_heyzap == null) {
            return;
        }
        _heyzap.OnNetworkCallback -= OnNetworkCallback;
    }

    /// <summary>
    /// Logs both the network name and its callback name under the Network bit.
    /// </summary>
    private void OnNetworkCallback(string network, string callback) {
        if(DebugNetwork(_debugMode)) {
            Debug.Log(string.Format("HeyzapDebugger - Network : " + network + " - Callback : " + callback));
        }
    }

    #endregion
}
