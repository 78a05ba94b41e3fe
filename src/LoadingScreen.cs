/*
 * Persistent loading overlay reached through the static Instance. The first instance registers
 * itself, creates a SceneLoader, takes an IAdHandler from its own GameObject and survives scene
 * changes. Loading and FakeLoading are coroutines that show the screen and black overlay, drive
 * Progress from 0 to 100 and optionally show an ad. They then wait briefly and hide everything.
 * Progress and _isShowingAd are the state they share.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoadingScreen : MonoBehaviour
{
    public static LoadingScreen Instance
    {  
        get
        {
            return _instance;
        }
    }

    public float Progress
    {
        get
        {
            return _currentProgress;
        }
    }

    private static LoadingScreen _instance;
    [SerializeField]
    private GameObject _screen;
    [SerializeField]
    private GameObject _backOverlay;
    [SerializeField]
    private GameObject _background;

    [SerializeField]
    private bool _giveRandomLoadingAnimation;
    [SerializeField]
    private LoadingAnimation[] _animations;
    [SerializeField]
    private LoadingAnimation _defaultAnimation;

    private ISceneLoader _sceneLoader;
    private IAdHandler _adHandler;
    private LoadingAnimation _loadingAnimation;
    private bool _isShowingAd = false;
    private float _currentProgress;
    private float _randomizeFactor = 1.5f;

    public void LoadSceneAndShowLoadingScreen(string name, bool showAd = false)
    {
        StartCoroutine(Loading(name, showAd));
    }

    public void LoadSceneAndShowLoadingScreen(int index, bool showAd = false)
    {
        // Loading treats index -1 as the signal to load by name, so this path needs a real build
        // index.
        StartCoroutine(Loading(string.Empty, showAd, index));
    }

    public void ShowFakeLoadingScreen(float duration, bool showAd = false, bool randomize = false)
    {
        StartCoroutine(FakeLoading(duration, showAd, randomize));   
    }

    public void ShowLoadingScreen()
    {
        if(_screen != null)
        {
            _screen.SetActive(true);
        }

        ShowBackground();
        ShowLoadingAnimation();
    }

    public void HideLoadingScreen()
    {
        if (_screen != null)
        {
            _screen.SetActive(false);
        }
    }

    /// <summary>
    /// A duplicate destroys only this component and leaves _instance to the first.
    /// </summary>
    private void Awake()
    {
        if (_instance != null)
        {
            Destroy(this);
            return;
        }

        _instance = this;

        _sceneLoader = new SceneLoader();
        // Ads go through any component on this same GameObject that implements IAdHandler, such as
        // ShowAd.
        _adHandler = this.GetComponent(typeof(IAdHandler)) as IAdHandler;

        DontDestroyOnLoad(this);
    }

    private void Start()
    {
        // ShowLoadingScreen picks an animation again each time it runs, so with random selection
        // the animation can differ between loads.
        ShowLoadingAnimation();
    }

    private void ShowLoadingAnimation()
    {
        _loadingAnimation = GetLoadingAnimation(_giveRandomLoadingAnimation);

        if (_loadingAnimation != null)
        {
            _loadingAnimation.Init(this);
        }
    }

    private LoadingAnimation GetLoadingAnimation(bool random)
    {
        // The default is used when random is off or the array is empty; the int overload of
        // Random.Range excludes its upper bound, so the index stays inside the array.
        LoadingAnimation animation = _defaultAnimation;

        if (random)
        {
            if (_animations != null && _animations.Length > 0)
            {
                int index = Random.Range(0, _animations.Length);
                animation = _animations[index];
            }
        }

        return ReturnAndEnable(animation);
    }

    private void ShowBlackOverlay()
    {
        if (_backOverlay != null)
        {
            _backOverlay.SetActive(true);
        }
    }

    private void HideBlackOverlay()
    {
        if (_backOverlay != null)
        {
            _backOverlay.SetActive(false);
        }
    }

    private void ShowBackground()
    {
        if (_background != null)
        {
            _background.SetActive(true);
        }
    }

    private void HideBackground()
    {
        if (_background != null)
        {
            _background.SetActive(false);
        }
    }

    private LoadingAnimation ReturnAndEnable(LoadingAnimation loadingAnimation)
    {
        loadingAnimation.gameObject.SetActive(true);

        return loadingAnimation;
    }

    private bool ShowAd()
    {
        bool isShowed = false;

        Debug.Log("LoadingScreen - ShowAd - Begin");

        // The flag blocks a second request while one is open; the callback clears it, and both
        // coroutines clear it again at their end.
        if (!_isShowingAd)
        {
            _isShowingAd = true;
            Debug.Log("LoadingScreen - ShowAd - Is not showing ad, so show");

            _adHandler.Show(status =>
                {
                    Debug.Log("Ad status : " + status);

                    isShowed = true;
                    _isShowingAd = false;
                });

        }

        Debug.Log("LoadingScreen - ShowAd - End");

        // isShowed is true only when the callback has already run by the time Show returns,
        // because a later callback writes to the captured local after this return.
        return isShowed;
    }

    private IEnumerator Loading(string name, bool showAd, int index = -1)
    {
        // counter does not advance during the load; it only times the closing wait, which
        // therefore lasts about two seconds after the scene is ready.
        float counter = 0;
        ShowLoadingScreen();
        ShowBlackOverlay();
        _currentProgress = 0;

        AsyncOperation async = index == -1 ?
                                _sceneLoader.LoadSceneAsync(name, LoadMode.Single) :
                                _sceneLoader.LoadSceneAsync(index, LoadMode.Single);

        // Progress is the AsyncOperation's 0 to 1 as a percentage, like the fake load.
        while (!async.isDone)
        {
            _currentProgress = async.progress * 100;
            // Yielding a plain value waits one frame, so progress is sampled once per frame.
            yield return async.isDone;
        }

        _currentProgress = 100;
        HideBackground();

        if (showAd && _adHandler.AdAvailable())
            if (ShowAd())
            {
                ShowAd();
            }

        while (counter < 2)
        {
            counter += Time.deltaTime;

            // The overlay is hidden on the frame counter passes 2, and the loop condition ends on
            // that same value; at 60 frames per second this takes roughly 120 frames.
            if(counter > 2)
            {
                HideBlackOverlay();
            }

            yield return null;
        }

        // Clearing the flag here lets the next load request an ad even if the last callback never
        // arrived.
        _isShowingAd = false;
        HideLoadingScreen();
    }

    private IEnumerator FakeLoading(float duration, bool showAd, bool randomize)
    {
        bool loading = true;
        float counter = 0;

        ShowLoadingScreen();
        ShowBlackOverlay();
        _currentProgress = 0;

        // Durations under one second are raised to one, so 0.3 becomes 1.
        if (duration < 1)
        {
            duration = 1;
        }

        if (randomize)
        {
            // With the default factor 1.5, duration is first raised to at least 1.5, which keeps
            // the lower bound from going negative. So 2 becomes a value from 0.5 to 3.5, and 1
            // becomes 1.5 and then a value from 0 to 3.
            if (duration < _randomizeFactor)
            {
                duration = _randomizeFactor;
            }

            duration = Random.Range(duration - _randomizeFactor, duration + _randomizeFactor);
        }

        while (loading)
        {
            counter += Time.deltaTime;
            // Progress here runs from 0 to 100, as during a real load.
            _currentProgress = (counter / duration) * 100;

            // The loop ends on the first frame past duration, so the last progress set inside it
            // can exceed 100 before it is pinned to 100 below.
            if (counter > duration)
            {
                loading = false;
            }

            yield return counter;
        }

        _currentProgress = 100;
        HideBackground();

        if (showAd && _adHandler.AdAvailable())
            if (ShowAd())
            {
                ShowAd();
            }

        // counter already exceeds duration, which is at least one second without randomize, so
        // this wait only makes up the rest of two seconds and may not run at all; the overlay is
        // hidden once it is over.
        while (counter < 2)
        {
            counter += Time.deltaTime;

            if (counter > 2)
            {
                HideBlackOverlay();
            }

            yield return null;
        }

        HideBlackOverlay();
        _isShowingAd = false;
        HideLoadingScreen();
    }
}
