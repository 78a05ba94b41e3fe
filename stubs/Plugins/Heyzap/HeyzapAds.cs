// Stand-in for the Heyzap ad SDK: a plain in-process ad service with the members HeyzapHandler calls.
using System;
using System.Collections.Generic;

namespace Heyzap
{
    /// <summary>
    /// Start enables fetching; listeners get (state, tag) strings.
    /// </summary>
    public static class HeyzapAds
    {
        internal const string DefaultTag = "default";

        internal static bool started;
        private static Action<string, string> _networkListener;

        /// <summary>
        /// The publisher id and options are ignored here and nothing is contacted, whereas the SDK
        /// starts its ad networks with them.
        /// </summary>
        public static void Start(string publisherId, int options)
        {
            started = true;
            if(_networkListener != null)
            {
                _networkListener("heyzap", "initialized");
            }
        }

        public static void SetNetworkCallbackListener(Action<string, string> listener)
        {
            _networkListener = listener;
        }

        /// <summary>
        /// This and the six calls below have empty bodies here, whereas the SDK shows its mediation
        /// test suite, switches logging and pauses or resumes background work.
        /// </summary>
        public static void ShowMediationTestSuite() { }
        public static void ShowDebugLogs() { }
        public static void HideDebugLogs() { }
        public static void ShowThirdPartyDebugLogs() { }
        public static void HideThirdPartyDebugLogs() { }
        public static void PauseExpensiveWork() { }
        public static void ResumeExpensiveWork() { }

        /// <summary>
        /// Host-side: forgets Start, every fetched ad and every listener.
        /// </summary>
        public static void Reset()
        {
            started = false;
            _networkListener = null;
            HZInterstitialAd.slot = new AdSlot();
            HZIncentivizedAd.slot = new AdSlot();
            HZBannerAd.listener = null;
        }
    }

    /// <summary>
    /// The fetched ads of one kind, by tag, and that kind's display listener.
    /// </summary>
    internal class AdSlot
    {
        internal Action<string, string> listener;
        private readonly HashSet<string> _ready = new HashSet<string>();

        internal void Report(string state, string tag)
        {
            if(listener != null)
            {
                listener(state, tag);
            }
        }

        /// <summary>
        /// A fetch succeeds at once, in-process, once Start has run, whereas the SDK requests an ad
        /// over the network and may report failure later.
        /// </summary>
        internal void Fetch(string tag)
        {
            if(!HeyzapAds.started)
            {
                Report("fetch_failed", tag);
                return;
            }
            _ready.Add(tag);
            Report("available", tag);
        }

        internal bool IsAvailable(string tag)
        {
            return _ready.Contains(tag);
        }

        internal void Show(string tag, bool incentivized)
        {
            if(!_ready.Remove(tag))
            {
                Report("failed", tag);
                return;
            }
            Report("show", tag);
            if(incentivized)
            {
                Report("incentivized_result_complete", tag);
            }
            Report("hide", tag);
        }
    }

    public class HZIncentivizedShowOptions
    {
        public string Tag = HeyzapAds.DefaultTag;
    }

    public class HZBannerShowOptions
    {
        public string Tag = HeyzapAds.DefaultTag;
        public string Position = "bottom";
    }

    public static class HZInterstitialAd
    {
        internal static AdSlot slot = new AdSlot();

        public static void SetDisplayListener(Action<string, string> listener) { slot.listener = listener; }
        public static void Fetch() { slot.Fetch(HeyzapAds.DefaultTag); }
        public static void Fetch(string tag) { slot.Fetch(tag); }
        public static void Show() { slot.Show(HeyzapAds.DefaultTag, false); }
        public static void ShowWithOptions(HZIncentivizedShowOptions options) { slot.Show(options.Tag, false); }
        public static bool IsAvailable() { return slot.IsAvailable(HeyzapAds.DefaultTag); }
        public static bool IsAvailable(string tag) { return slot.IsAvailable(tag); }
    }

    public static class HZIncentivizedAd
    {
        internal static AdSlot slot = new AdSlot();

        public static void SetDisplayListener(Action<string, string> listener) { slot.listener = listener; }
        public static void Fetch() { slot.Fetch(HeyzapAds.DefaultTag); }
        public static void Fetch(string tag) { slot.Fetch(tag); }
        public static void Show() { slot.Show(HeyzapAds.DefaultTag, true); }
        public static void ShowWithOptions(HZIncentivizedShowOptions options) { slot.Show(options.Tag, true); }
        public static bool IsAvailable() { return slot.IsAvailable(HeyzapAds.DefaultTag); }
        public static bool IsAvailable(string tag) { return slot.IsAvailable(tag); }
    }

    /// <summary>
    /// A banner shown after Start reports "banner-loaded", before Start "banner-fetch_failed".
    /// </summary>
    public static class HZBannerAd
    {
        internal static Action<string, string> listener;

        public static void SetDisplayListener(Action<string, string> displayListener) { listener = displayListener; }

        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            if(listener != null)
            {
                listener(HeyzapAds.started ? "banner-loaded" : "banner-fetch_failed", options.Tag);
            }
        }

        /// <summary>
        /// Hide and Destroy do nothing in this stub, whereas the SDK removes the banner.
        /// </summary>
        public static void Hide() { }
        public static void Destroy() { }
    }
}
