/*
 * Test screen for the Heyzap ad calls: each assigned button triggers one HeyzapHandler.Instance
 * method, and ad events and availability checks are written to the screen as lines of text. These
 * lines use a pool of label instances created once in Awake. PrintMessage moves a label from _pool
 * into _contentParent and, once _limit lines are visible, sends the oldest one back to the pool,
 * so the screen works as a scrolling log. Button listeners are attached in Start and removed in
 * OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeyzapTest : MonoBehaviour {

    /// <summary>
    /// Spare labels beyond _limit. PrintMessage takes a label before it recycles the oldest one, so
    /// the pool needs at least one label more than _limit. With no spare, once the log is full
    /// every other message would find the pool empty and be lost.
    /// </summary>
    private const int _limitOverflowSafe = 5;

    [SerializeField]
    private GameObject _labelPrefab;
    [SerializeField]
    private Transform _contentParent;

    [SerializeField]
    private Button _showInterstitialButton;
    [SerializeField]
    private Button _showRewardedVideoButton;
    [SerializeField]
    private Button _showBannerButton;
    [SerializeField]
    private Button _hideBannerButton;

    [SerializeField]
    private Button _preloadInterstitialButton;
    [SerializeField]
    private Button _preloadRewardedVideoButton;

    [SerializeField]
    private Button _isInterstitialAvailableButton;
    [SerializeField]
    private Button _isRewardedVideoAvailablelButton;

    /// <summary>
    /// Maximum number of visible lines; Awake sizes the pool from whatever value this has at that
    /// time.
    /// </summary>
    [SerializeField]
    private int _limit = 20;

    /// <summary>
    /// _pool holds hidden labels parented to this object; _available holds the visible ones in
    /// display order, oldest first.
    /// </summary>
    private Queue<GameObject> _pool = new Queue<GameObject>();
    private Queue<GameObject> _available = new Queue<GameObject>();

    private void Awake()
    {
        // Stops right away when the prefab is missing, before any labels are created.
        if (_labelPrefab == null) throw new NullReferenceException("labelPrefab");

        // With _limit at 20, this creates 25 labels.
        for (int i = 0; i < (_limit + _limitOverflowSafe); i++)
        {
            var instance = Instantiate(_labelPrefab);
            instance.SetActive(false);
            instance.transform.SetParent(transform);
            // SetParent keeps the world transform by default, which can change localScale under a
            // scaled parent, so the scale is reset to one.
            instance.GetComponent<RectTransform>().localScale = Vector3.one;
            _pool.Enqueue(instance);
        }
    }
    private void Start()
    {
        if (_showInterstitialButton != null)
        {
            _showInterstitialButton.onClick.AddListener(ShowInterstitial);
        }
        if (_showRewardedVideoButton != null)
        {
            _showRewardedVideoButton.onClick.AddListener(ShowRewardedVideo);
        }
        if (_showBannerButton != null)
        {
            _showBannerButton.onClick.AddListener(ShowBanner);
        }
        if (_hideBannerButton != null)
        {
            _hideBannerButton.onClick.AddListener(HideBanner);
        }
        if (_preloadInterstitialButton != null)
        {
            _preloadInterstitialButton.onClick.AddListener(PreloadInterstitial);
        }
        if (_preloadRewardedVideoButton != null)
        {
            _preloadRewardedVideoButton.onClick.AddListener(PreloadRewardedVideo);
        }
        if (_isInterstitialAvailableButton != null)
        {
            _isInterstitialAvailableButton.onClick.AddListener(IsInterstitialAvailable);
        }
        if (_isRewardedVideoAvailablelButton != null)
        {
            _isRewardedVideoAvailablelButton.onClick.AddListener(IsRewardedVideoAvailable);
        }

        // Each ad event just logs its ad tag through PrintMessage. These handlers are anonymous
        // lambdas, so no reference to them is kept here.
        HeyzapHandler.Instance.OnInterstitialAdShow += (adTag) =>
        {
            PrintMessage("Show InterstitialAd with ad tag : " + adTag);
        };
        HeyzapHandler.Instance.OnRewardedVideoAdShow += (adTag) =>
        {
            PrintMessage("Show RewardedVideoAd with ad tag : " + adTag);
        };

        HeyzapHandler.Instance.OnInterstitialAdShowFailed += (adTag) =>
        {
            PrintMessage("Show Failed InterstitialAd with ad tag : " + adTag);
        };
        HeyzapHandler.Instance.OnRewardedVideoAdShowFailed += (adTag) =>
        {
            PrintMessage("Show Failed RewardedVideoAd with ad tag : " + adTag);
        };

        HeyzapHandler.Instance.OnInterstitialAdFetchFailed += (adTag) =>
        {
            PrintMessage("Fetch Failed InterstitialAd with ad tag : " + adTag);
        };
        HeyzapHandler.Instance.OnRewardedVideoAdFetchFailed += (adTag) =>
        {
            PrintMessage("Fetch Failed RewardedVideoAd with ad tag : " + adTag);
        };

        HeyzapHandler.Instance.OnRewardedVideoAdResultComplete += (adTag) =>
        {
            PrintMessage("Result Complete RewardedVideoAd with ad tag : " + adTag);
        };
        HeyzapHandler.Instance.OnRewardedVideoAdResultIncomplete += (adTag) =>
        {
            PrintMessage("Result Incomplete RewardedVideoAd with ad tag : " + adTag);
        };

        HeyzapHandler.Instance.OnInterstitialAdAvailable += (adTag) =>
        {
            PrintMessage("Preloaded InterstitialAd with ad tag : " + adTag);
        };
        HeyzapHandler.Instance.OnRewardedVideoAdAvailable += (adTag) =>
        {
            PrintMessage("Preloaded RewardedVideoAd with ad tag : " + adTag);
        };

        HeyzapHandler.Instance.OnBannerAdError += (adTag) =>
        {
            PrintMessage("Error BannerAd with ad tag : " + adTag);
        };
        HeyzapHandler.Instance.OnBannerAdLoaded += (adTag) =>
        {
            PrintMessage("Loaded BannerAd with ad tag : " + adTag);
        };
    }

    /// <summary>
    /// Only the button listeners are removed here, at destroy, so they still work after the object is
    /// turned off and on again; the ad event subscriptions from Start stay attached.
    /// </summary>
    private void OnDestroy()
    {
        if (_showInterstitialButton != null)
        {
            _showInterstitialButton.onClick.RemoveListener(ShowInterstitial);
        }
        if (_showRewardedVideoButton != null)
        {
            _showRewardedVideoButton.onClick.RemoveListener(ShowRewardedVideo);
        }
        if (_showBannerButton != null)
        {
            _showBannerButton.onClick.RemoveListener(ShowBanner);
        }
        if (_hideBannerButton != null)
        {
            _hideBannerButton.onClick.RemoveListener(HideBanner);
        }
        if (_preloadInterstitialButton != null)
        {
            _preloadInterstitialButton.onClick.RemoveListener(PreloadInterstitial);
        }
        if (_preloadRewardedVideoButton != null)
        {
            _preloadRewardedVideoButton.onClick.RemoveListener(PreloadRewardedVideo);
        }
        if (_isInterstitialAvailableButton != null)
        {
            _isInterstitialAvailableButton.onClick.RemoveListener(IsInterstitialAvailable);
        }
        if (_isRewardedVideoAvailablelButton != null)
        {
            _isRewardedVideoAvailablelButton.onClick.RemoveListener(IsRewardedVideoAvailable);
        }
    }

    /// <summary>
    /// Null messages are dropped. Worked case with _limit 20 and 25 labels: after 20 messages,
    /// _pool has 5 and _available has 20. The 21st message takes a label (pool 4), finds 20 visible
    /// and recycles the oldest (pool 5, visible 19), then shows the new label, bringing the visible
    /// count back to 20.
    /// </summary>
    private void PrintMessage(string message)
    {
        if (message == null) { return; }
        GameObject instance = null;
        if (_pool.Count > 0)
        {
            // The label is taken before any recycling, so an empty pool at this point means this
            // message is lost even if a label is freed below.
            instance = _pool.Dequeue();
        }
        if (_available.Count >= _limit)
        {
            var oldestLabel = _available.Dequeue();
            oldestLabel.SetActive(false);
            // Moved back under this object so it is no longer a child of _contentParent while
            // hidden.
            oldestLabel.transform.SetParent(transform);
            _pool.Enqueue(oldestLabel);
        }
        if (instance != null)
        {
            var text = instance.GetComponent<Text>();
            // The prefab does not need a Text component; without one, the label is still shown and
            // counted toward _limit.
            if (text != null) { text.text = message; }
            instance.SetActive(true);
            // Reparenting puts the label after its new siblings, so newer lines come after older
            // ones.
            instance.transform.SetParent(_contentParent);
            _available.Enqueue(instance);
        }
    }

    public void ShowInterstitial()
    {
        HeyzapHandler.Instance.ShowInterstitialAd();
    }
    public void ShowRewardedVideo()
    {
        HeyzapHandler.Instance.ShowRewardedVideoAds();
    }
    public void ShowBanner()
    {
        HeyzapHandler.Instance.ShowBannerAd(HeyzapHandler.BannerPosition.Top, null);
    }
    public void HideBanner()
    {
        HeyzapHandler.Instance.HideBannerAd();
    }
    public void PreloadInterstitial()
    {
        HeyzapHandler.Instance.PreloadInterstitialAd();
    }
    public void PreloadRewardedVideo()
    {
        HeyzapHandler.Instance.PreloadRewardedVideoAd();
    }
    public void IsInterstitialAvailable()
    {
        // The result is only logged, not acted on.
        var isAvailable = HeyzapHandler.Instance.IsInterstitialAvailable();

        PrintMessage("IsInterstitialAvailable : " + isAvailable);
    }
    public void IsRewardedVideoAvailable()
    {
        var isAvailable = HeyzapHandler.Instance.IsRewardedVideoAvailable();

        PrintMessage("IsRewardedVideoAvailable : " + isAvailable);
    }
}
