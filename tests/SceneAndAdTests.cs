/*
 * Exercises scene switching, the loading screen, interstitial ads, the ad test screen with its
 * debugger, and the more-games link. Each test builds its objects in code with GameTest's helpers
 * (Root, Child, Add, Set, Scene, Load) and advances the engine with EngineHost.Step and
 * StepSeconds. Most checks read the shared Log text: a test records its length as a mark, then
 * inspects only what was written after it, so earlier output in the same test cannot satisfy a
 * later assertion. Ad tests rebuild the ad service through Ads and step a frame after activation
 * before relying on the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene, loading and ad jobs 29 to 33: scene switching, loading screen, interstitials, the ad test screen and debugger, more games.</summary>
public class SceneAndAdTests : GameTest
{
    /// <summary>
    /// Finds the one loaded object of type T, inactive ones included; Single throws when there are
    /// none or several, so a test that calls it also proves uniqueness, as the check that only one
    /// LoadingScreen survives a scene load does.
    /// </summary>
    private static T One<T>() where T : UnityEngine.Object
    {
        return Resources.FindObjectsOfTypeAll<T>().Single();
    }

    /// <summary>
    /// mark is an earlier Log.ToString().Length, so the result is exactly the text logged after
    /// that point.
    /// </summary>
    private string LogSince(int mark)
    {
        return Log.ToString().Substring(mark);
    }

    /// <summary>The statuses the loading screen logged for its ads since mark, in order.</summary>
    private string[] AdStatus(int mark)
    {
        // The prefix "Ad status : " is 12 characters, so a line "Ad status : X" becomes "X"; lines
        // without the prefix are dropped and order is kept.
        return LogSince(mark).Split('\n').Where(l => l.StartsWith("Ad status : ")).Select(l => l.Trim().Substring(12)).ToArray();
    }

    /// <summary>An active, persistent loading screen with the ad handler beside it; screen holds overlay, background and the default animation (with an Image).</summary>
    private static LoadingScreen Loader<T>(Type adHandler, out GameObject screen, out T animation) where T : LoadingAnimation
    {
        GameObject root = Root("Loader");
        LoadingScreen loader = root.AddComponent<LoadingScreen>();
        // The ad handler is optional; the scene-switching test passes null and gets a loader with
        // no ad component.
        if (adHandler != null)
        {
            root.AddComponent(adHandler);
        }
        screen = Child(root, "Screen");
        // The screen starts hidden so tests can assert the moment a load first shows it.
        screen.SetActive(false);
        animation = Add<T>(screen, "Animation");
        // Animations that fill an image read this Image; the progress test assigns it to
        // ProgressAnimation.Image.
        animation.gameObject.AddComponent<Image>();
        // Private serialized fields are filled by reflection before the root is activated.
        Set(loader, "_screen", screen);
        Set(loader, "_backOverlay", Child(screen, "Overlay"));
        Set(loader, "_background", Child(screen, "Background"));
        Set(loader, "_defaultAnimation", animation);
        // Activation comes last so the loader's start-up code runs with every reference already in
        // place.
        root.SetActive(true);
        return loader;
    }

    /// <summary>A HeyzapHandler with its HeyzapSetup under parent, on a fresh ad service; Init runs on the next frame.</summary>
    private static HeyzapHandler Ads(GameObject parent)
    {
        // Clears the ad service's state left by earlier tests, so availability and show counts
        // start fresh.
        Heyzap.HeyzapAds.Reset();
        HeyzapHandler ads = Add<HeyzapHandler>(parent, "Ads");
        ads.gameObject.AddComponent<HeyzapSetup>();
        return ads;
    }

    /// <summary>Boot's AutoLoad opens Home, LoadScene opens the kitchen, whose AutomaticSceneSwitch goes home through the loading screen, and SwitchScene loads at once.</summary>
    [Fact]
    public void Job29_SceneSwitching_AutoLoadButtonsAndTimedSwitch()
    {
        // Boot holds only AutoLoad; loading Boot must end in Home, which is asserted right after
        // Load.
        Scene("Boot", r => Add<AutoLoad>(r, "AutoLoad"));
        Scene("Home", r => { Add<LoadScene>(r, "Load"); Add<SwitchScene>(r, "Switch"); });
        Scene("Kitchen", r =>
        {
            var auto = Add<AutomaticSceneSwitch>(r, "Auto");
            Set(auto, "_switchScene", Add<SwitchScene>(r, "Switch"));
            Set(auto, "_waitTime", 0.5f);
        });
        // The loading screen is built outside any scene, so it stays across the loads below and
        // its screen shows the timed switch.
        Loader<StaticLoading>(null, out GameObject screen, out _);

        Load("Boot");
        Assert.Equal("Home", Application.loadedLevelName);
        // LoadScene.Load needs one frame before Kitchen is the loaded level.
        One<LoadScene>().Load("Kitchen");
        EngineHost.Step();
        Assert.Equal("Kitchen", Application.loadedLevelName);
        // At the end of the 0.5 s _waitTime the loading screen is not yet shown; it appears on the
        // next frame, and Home is loaded three frames after that.
        EngineHost.StepSeconds(0.5f);
        Assert.False(screen.activeSelf);
        EngineHost.Step();
        Assert.True(screen.activeSelf);
        EngineHost.Step(3);
        Assert.Equal("Home", Application.loadedLevelName);
        // The direct switch is checked after a single frame.
        One<SwitchScene>().LoadLevel("Kitchen");
        EngineHost.Step();
        Assert.Equal("Kitchen", Application.loadedLevelName);
    }

    /// <summary>SceneLoader loads by name and index, single or additive, at once or async; SwitchScene given an unregistered name leaves the scene loaded.</summary>
    [Fact]
    public void Job29_Rules_SceneLoader_ModesIndexesAndUnregisteredNames()
    {
        Scene("Home", r => Child(r, "Menu"));
        Scene("Kitchen", r => Child(r, "Oven"));
        var loader = new SceneLoader();
        // Searches every loaded GameObject, active or not, by name, to tell which scenes' contents
        // are present.
        Func<string, bool> exists = n => Resources.FindObjectsOfTypeAll<GameObject>().Any(g => g.name == n);

        // Index 1 is Kitchen, the second registered scene, as LoadedLevelIndex confirms after the
        // async single load.
        loader.LoadScene("Home", LoadMode.Single);
        EngineHost.Step();
        loader.LoadScene(1, LoadMode.Additive);
        EngineHost.Step();
        // An additive load keeps the first scene as the loaded level name while adding its
        // objects.
        Assert.Equal("Home", loader.LoadedLevelName());
        Assert.True(exists("Menu") && exists("Oven"));
        // Async loads get three frames; the single load removes Menu, and the additive one brings
        // it back while Kitchen stays the named level.
        loader.LoadSceneAsync(1, LoadMode.Single);
        EngineHost.Step(3);
        Assert.Equal(1, loader.LoadedLevelIndex());
        Assert.False(exists("Menu"));
        loader.LoadSceneAsync("Home", LoadMode.Additive);
        EngineHost.Step(3);
        Assert.Equal("Kitchen", loader.LoadedLevelName());
        Assert.True(exists("Menu"));
        // A SwitchScene on a bare GameObject asked for an unregistered name leaves Kitchen loaded
        // with its objects intact.
        new GameObject("Switch", typeof(SwitchScene)).GetComponent<SwitchScene>().LoadLevel("Nowhere");
        EngineHost.Step();
        Assert.Equal("Kitchen", loader.LoadedLevelName());
        Assert.True(exists("Oven"));
    }

    /// <summary>The test GUI's load fills the progress bar as a percentage, loads the scene, asks FakeAd for an ad and hides; its fake load asks none.</summary>
    [Fact]
    public void Job30_LoadingScreen_GuiLoadFillsBarThenFakeLoad()
    {
        Scene("Kitchen", r => { });
        // FakeAd is the ad handler here; its AdCanvas is set and hidden before a load asks for an
        // ad, and must be hidden again at the end.
        LoadingScreen loader = Loader(typeof(FakeAd), out GameObject screen, out ProgressAnimation progress);
        // The bar is the animation's own Image, so fillAmount tracks progress as a fraction from 0
        // to 1 while gui.Progress counts in percent, reaching 100 when done.
        Image bar = progress.Image = progress.GetComponent<Image>();
        GameObject adCanvas = loader.GetComponent<FakeAd>().AdCanvas = Child(loader.gameObject, "AdCanvas");
        adCanvas.SetActive(false);
        var gui = Add<TestLoadingScreen>(loader.gameObject, "Gui");
        gui.Name = "Kitchen";
        gui.LoadingScreen = loader;

        // "Load Level" starts a real load; over five frames the screen stays up and the bar passes
        // some fill between 0.2 and 0.8.
        EngineHost.ClickGUI("Load Level");
        var fills = new List<float>();
        for (int i = 0; i < 5; i++)
        {
            EngineHost.Step();
            fills.Add(bar.fillAmount);
            Assert.True(screen.activeSelf);
        }
        Assert.Contains(fills, f => f > 0.2f && f < 0.8f);
        Assert.Equal("Kitchen", Application.loadedLevelName);
        Assert.Equal(100f, gui.Progress);
        Assert.Contains("LoadingScreen - ShowAd - Begin", Log.ToString());
        // After 3.5 s both the screen and the ad canvas are hidden, and every logged ad status
        // must be one of the two accepted outcomes.
        EngineHost.StepSeconds(3.5f);
        Assert.False(screen.activeSelf || adCanvas.activeSelf);
        string[] status = AdStatus(0);
        Assert.NotEmpty(status);
        Assert.All(status, l => Assert.Contains(l, new[] { "Ad is showed succesfully", "Ad has error try again later" }));

        // Marks the log so the fake load is checked for ad requests on its own.
        int mark = Log.ToString().Length;
        EngineHost.ClickGUI("Fake Loading");
        // One second into the fake load progress is between 40% and 60%, and the bar shows the
        // same value as a fraction, for example 50% as 0.5.
        EngineHost.StepSeconds(1f);
        Assert.True(screen.activeSelf);
        Assert.InRange(gui.Progress, 40f, 60f);
        Assert.InRange(bar.fillAmount, 0.4f, 0.6f);
        // After another 1.2 s the screen and its second child are hidden and progress has reached
        // 100.
        EngineHost.StepSeconds(1.2f);
        Assert.False(screen.activeSelf || screen.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(100f, loader.Progress);
        Assert.DoesNotContain("ShowAd - Begin", LogSince(mark));
    }

    /// <summary>An ad is shown only when asked, in real and fake loads, and ShowAd's outcomes are logged; a second LoadingScreen leaves Instance alone; short fake loads last a second, randomised ones stay in range; the random animation is picked from the list.</summary>
    [Fact]
    public void Job30_Rules_LoadingScreen_AdOnlyWhenAskedSingleInstanceAndFakeDurations()
    {
        Scene("Kitchen", r => { });
        // Menu holds a second LoadingScreen; after loading Menu the first loader must still be
        // Instance and be the only LoadingScreen left.
        Scene("Menu", r => Add<LoadingScreen>(r, "SecondLoader"));
        // ShowAd is the handler, backed by a real HeyzapHandler, so shown counts actual
        // interstitial displays.
        LoadingScreen loader = Loader(typeof(ShowAd), out GameObject screen, out StaticLoading still);
        HeyzapHandler ads = Ads(loader.gameObject);
        var switcher = Add<SwitchScene>(loader.gameObject, "Switch");
        int shown = 0;
        ads.OnInterstitialAdShow += t => shown++;
        // One frame lets the handler initialise before any preload.
        EngineHost.Step();

        // Preloads an ad, resets the count, runs a load, waits 2.5 s, then checks how many ads
        // showed and that the screen is hidden, returning the ad statuses logged during that load.
        Func<Action, int, string[]> run = (load, expected) =>
        {
            ads.PreloadInterstitialAd();
            shown = 0;
            int mark = Log.ToString().Length;
            load();
            EngineHost.StepSeconds(2.5f);
            Assert.Equal(expected, shown);
            Assert.False(screen.activeSelf);
            return AdStatus(mark);
        };
        // A plain load with the loading screen shows no ad.
        run(() => switcher.LoadLevelWithLoadingScreen("Kitchen"), 0);
        // A load with ad shows one interstitial and logs three statuses: one success, then two
        // errors.
        Assert.Equal(new[] { "Ad is showed succesfully", "Ad has error try again later", "Ad has error try again later" },
            run(() => switcher.LoadLevelWithLoadingScreenAndAd("Kitchen"), 1));
        // Fake loads show an ad only when the second argument is true;
        // LoadSceneAndShowLoadingScreen(1) loads Menu by index without one.
        run(() => loader.ShowFakeLoadingScreen(1), 0);
        run(() => loader.ShowFakeLoadingScreen(1, true), 1);
        run(() => loader.LoadSceneAndShowLoadingScreen(1), 0);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Same(loader, LoadingScreen.Instance);
        Assert.Same(loader, One<LoadingScreen>());

        // A 0.3 s fake load still lasts about a second: half a second in, progress is between 45%
        // and 60%.
        loader.ShowFakeLoadingScreen(0.3f);
        EngineHost.StepSeconds(0.5f);
        Assert.InRange(loader.Progress, 45f, 60f);
        // This wait lets the short load finish before the next one starts.
        EngineHost.StepSeconds(1.6f);
        // With the third argument true the duration is randomised; at 8.4 s the screen is still up
        // at 70% to 100%, and by 11.6 s it is hidden at 100%.
        loader.ShowFakeLoadingScreen(10, false, true);
        EngineHost.StepSeconds(8.4f);
        Assert.True(screen.activeSelf);
        Assert.InRange(loader.Progress, 70f, 100f);
        EngineHost.StepSeconds(3.2f);
        Assert.False(screen.activeSelf);
        Assert.Equal(100f, loader.Progress);

        // A 0.5 s LoopAnimation becomes the only choice in the random list, so ShowLoadingScreen
        // must activate it and leave the default StaticLoading inactive.
        LoopAnimation loop = Add<LoopAnimation>(screen, "Spinner");
        loop.Image = loop.gameObject.AddComponent<Image>();
        loop.Duration = 0.5f;
        loop.gameObject.SetActive(false);
        Set(loader, "_giveRandomLoadingAnimation", true);
        Set(loader, "_animations", new LoadingAnimation[] { loop });
        loader.ShowLoadingScreen();
        Assert.True(loop.gameObject.activeSelf && !still.gameObject.activeSelf);
        // The fill loops: 0.3 s into a 0.5 s cycle it is about 0.6, and at 0.6 s it has wrapped
        // round to about 0.2.
        EngineHost.StepSeconds(0.3f);
        Assert.InRange(loop.Image.fillAmount, 0.55f, 0.7f);
        EngineHost.StepSeconds(0.3f);
        Assert.InRange(loop.Image.fillAmount, 0.1f, 0.3f);
        // Hiding the screen deactivates the chosen animation again.
        loader.HideLoadingScreen();
        Assert.False(loop.gameObject.activeSelf);
    }

    /// <summary>HeyzapSetup starts the ad service; SwitchSceneAdvert and ShowInterstitialAd each show a fetched interstitial.</summary>
    [Fact]
    public void Job31_InterstitialAds_SetupStartsServiceAndCallersShowAds()
    {
        Scene("Kitchen", r => { });
        GameObject root = Root("Persistent");
        HeyzapHandler ads = Ads(root);
        var advert = Add<SwitchSceneAdvert>(root, "Advert");
        var button = Add<ShowInterstitialAd>(root, "AdButton");
        // The root persists so the handler and both callers outlive the Kitchen load.
        UnityEngine.Object.DontDestroyOnLoad(root);
        root.SetActive(true);
        int shown = 0;
        ads.OnInterstitialAdShow += t => shown++;
        // Before the first frame the handler has not initialised, so this preload leaves no
        // interstitial available.
        ads.PreloadInterstitialAd();
        Assert.False(ads.IsInterstitialAvailable());
        EngineHost.Step();

        // A preload comes before each caller so both have an ad to show.
        ads.PreloadInterstitialAd();
        // SwitchSceneAdvert shows the ad and loads Kitchen within one frame.
        advert.LoadLevel("Kitchen");
        EngineHost.Step();
        Assert.Equal(1, shown);
        Assert.Equal("Kitchen", Application.loadedLevelName);
        ads.PreloadInterstitialAd();
        // ShowInterstitialAd shows at once: the count reaches 2 with no step.
        button.ShowAd();
        Assert.Equal(2, shown);
    }

    /// <summary>With no handler, or no ad fetched, ShowAd reports the error, SwitchSceneAdvert still loads, ShowInterstitialAd shows nothing; HeyzapSetup alone logs an error.</summary>
    [Fact]
    public void Job31_Rules_AdThatFails_ReportsErrorsAndStillLoads()
    {
        Scene("Kitchen", r => { });
        Scene("Home", r => { });
        GameObject root = Root("Persistent");
        // HeyzapSetup with no handler beside it logs a missing-handler error on its first frame.
        Add<HeyzapSetup>(root, "LoneSetup");
        var advert = Add<SwitchSceneAdvert>(root, "Advert");
        var button = Add<ShowInterstitialAd>(root, "AdButton");
        var showAd = Add<ShowAd>(root, "ShowAd");
        UnityEngine.Object.DontDestroyOnLoad(root);
        root.SetActive(true);
        EngineHost.Step();
        Assert.Contains("Can't find HeyzapHandler instance", Log.ToString());
        string status = null;
        Assert.False(showAd.AdAvailable());
        // With no handler, ShowAd reports its status through the callback immediately.
        showAd.Show(s => status = s);
        Assert.Equal("Adshandler instance is null", status);
        // Neither the button nor the advert throws without a handler; the advert still loads
        // Kitchen and logs the missing handler.
        button.ShowAd();
        advert.LoadLevel("Kitchen");
        EngineHost.Step();
        Assert.Equal("Kitchen", Application.loadedLevelName);
        Assert.Contains("Adhandler is null", Log.ToString());

        // Now a handler exists but nothing is preloaded, so showing fails: ShowAd reports the
        // error, and the advert logs that the ad is not ready yet still loads Home.
        HeyzapHandler ads = Ads(root);
        int failed = 0, shown = 0;
        ads.OnInterstitialAdShowFailed += t => failed++;
        ads.OnInterstitialAdShow += t => shown++;
        EngineHost.Step();
        Assert.False(showAd.AdAvailable());
        showAd.Show(s => status = s);
        Assert.Equal("Ad has error try again later", status);
        advert.LoadLevel("Home");
        EngineHost.Step();
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.Contains("AD NOT READY", Log.ToString());
        button.ShowAd();
        // The failed shows add up to two failure events in all, and no show event.
        Assert.Equal(2, failed);
        Assert.Equal(0, shown);
    }

    /// <summary>The ad test screen's buttons preload, check, show and fail ads, banners and rewarded video; the log keeps the latest lines in order.</summary>
    [Fact]
    public void Job32_AdTestScreen_ButtonsLogEachAdEvent()
    {
        GameObject root = Root("AdTest");
        HeyzapHandler ads = Ads(root);
        GameObject prefabs = Child(root, "Prefabs");
        // The prefab parent is inactive so the label template is not part of the screen; each
        // logged event appears as a Text under Content.
        prefabs.SetActive(false);
        GameObject label = Child(prefabs, "Label");
        label.AddComponent<RectTransform>();
        label.AddComponent<Text>();
        Transform content = Child(root, "Content").transform;
        var test = Add<HeyzapTest>(root, "Test");
        // Each name is a private button field of HeyzapTest; a Button is wired to each and clicked
        // through onClick.
        string[] names = { "_showInterstitialButton", "_showRewardedVideoButton", "_showBannerButton", "_hideBannerButton",
            "_preloadInterstitialButton", "_preloadRewardedVideoButton", "_isInterstitialAvailableButton", "_isRewardedVideoAvailablelButton" };
        var buttons = new Dictionary<string, Button>();
        foreach (string n in names)
        {
            Set(test, n, buttons[n] = Add<Button>(root, n));
        }
        Set(test, "_labelPrefab", label);
        Set(test, "_contentParent", content);
        // _limit 7 caps the log: ten events are produced, and only the last seven remain under
        // Content, oldest first.
        Set(test, "_limit", 7);
        root.SetActive(true);
        EngineHost.Step();

        // In this order the first rewarded show, made before any preload, and the banner hide add
        // no line, while the second interstitial show fails.
        foreach (string n in new[] { "_showRewardedVideoButton", "_preloadInterstitialButton", "_isInterstitialAvailableButton", "_showInterstitialButton",
            "_showInterstitialButton", "_preloadRewardedVideoButton", "_showRewardedVideoButton", "_showBannerButton", "_hideBannerButton", "_isRewardedVideoAvailablelButton" })
        {
            buttons[n].onClick.Invoke();
        }
        // Showing the rewarded ad directly on the service, with none fetched, appears in the log
        // as a failed show.
        Heyzap.HZIncentivizedAd.Show();
        string[] expected =
        {
            "Preloaded InterstitialAd with ad tag : default", "IsInterstitialAvailable : True", "Show InterstitialAd with ad tag : default",
            "Show Failed InterstitialAd with ad tag : default", "Preloaded RewardedVideoAd with ad tag : default", "Show RewardedVideoAd with ad tag : default",
            "Result Complete RewardedVideoAd with ad tag : default", "Loaded BannerAd with ad tag : default", "IsRewardedVideoAvailable : False",
            "Show Failed RewardedVideoAd with ad tag : default"
        };
        Assert.Equal(expected.Skip(3), content.Cast<Transform>().Select(t => t.GetComponent<Text>().text));

        // After the object is re-enabled the interstitial shown earlier is no longer available,
        // and the check is appended as the newest line.
        test.gameObject.SetActive(false);
        test.gameObject.SetActive(true);
        buttons["_isInterstitialAvailableButton"].onClick.Invoke();
        Assert.Equal("IsInterstitialAvailable : False", content.Cast<Transform>().Last().GetComponent<Text>().text);
    }

    /// <summary>HeyzapDebugger logs only the ad kinds whose DebugMode bits are set, and nothing while Off or disabled.</summary>
    [Fact]
    public void Job32_Rules_HeyzapDebugger_LogsOnlyTheKindsItsDebugModeFlags()
    {
        GameObject root = Root("Ads");
        HeyzapHandler ads = Ads(root);
        var debugger = Add<HeyzapDebugger>(root, "Debugger");
        // Interstitial_Banner combines two flags, so the first run logs exactly the interstitial
        // and banner events.
        Set(debugger, "_debugMode", HeyzapDebugger.DebugMode.Interstitial_Banner);
        root.SetActive(true);
        EngineHost.Step();
        // Triggers one event of each kind and returns the debugger's lines joined with "|", each
        // stripped of its 17-character "HeyzapDebugger - " prefix.
        Func<string> play = () =>
        {
            int mark = Log.ToString().Length;
            ads.PreloadInterstitialAd();
            ads.PreloadRewardedVideoAd();
            ads.ShowBannerAd(HeyzapHandler.BannerPosition.Bottom, "menu");
            ads.NetworkCallbackListener("net", "ping");
            return string.Join("|", LogSince(mark).Split('\n').Where(l => l.StartsWith("HeyzapDebugger - ")).Select(l => l.Trim().Substring(17)));
        };

        Assert.Equal("InterstitialAd Available with tag default|BannerAd Loaded with tag menu", play());
        // Flags combine with |, so this pair logs only the rewarded video and network lines.
        debugger.SetDebugMode(HeyzapDebugger.DebugMode.RewardedVideo | HeyzapDebugger.DebugMode.Network);
        Assert.Equal("RewardedVideoAd Available with tag default|Network : net - Callback : ping", play());
        // Off logs nothing, and All logs nothing either while the component is disabled.
        debugger.SetDebugMode(HeyzapDebugger.DebugMode.Off);
        Assert.Equal("", play());
        debugger.SetDebugMode(HeyzapDebugger.DebugMode.All);
        debugger.enabled = false;
        Assert.Equal("", play());
    }

    /// <summary>More games opens the publisher's store search.</summary>
    [Fact]
    public void Job33_MoreGames_OpensTheStoreSearch()
    {
        GameObject root = Root();
        var more = Add<MoreGames>(root, "MoreGames");
        root.SetActive(true);
        more.OpenAppStore();
        // OpenedUrls records each URL the engine host was asked to open, so the equality also
        // proves exactly one was opened.
        Assert.Equal(new[] { "market://search?q=pub:Example+Studio" }, EngineHost.OpenedUrls);
    }
}
