/*
 * Drives a persistent loading overlay. It shows a screen and an animation, then runs either a real
 * async scene load or a timed fake one as a coroutine, publishing progress from 0 to 100 through
 * Progress. At the end it can ask an IAdHandler for an ad, then hides the screen. The single
 * instance survives scene changes, so its coroutine keeps running while the old scene is replaced.
 * Animations read Progress each frame through the reference given by Init or through Instance.
 */
using System;
using System.Collections;
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{

    static LoadingScreen _instance;

    [SerializeField]
    GameObject _screen;

    [SerializeField]
    bool _giveRandomLoadingAnimation; // will show random animation (if many of given routines)
    [SerializeField]
    LoadingAnimation[] _animations;
    [SerializeField]
    LoadingAnimation _defaultAnimation; 

    /// <summary>
    /// Both are set in Awake. The ad handler must be a component on this same GameObject, such as
    /// FakeAd or ShowAd.
    /// </summary>
    ISceneLoader _sceneLoader;
    IAdHandler _adHandler;

    LoadingAnimation _loadingAnimation;


    public static LoadingScreen Instance {
        get { return _instance; }
    }

    bool _isShowingAd;
    float _currentProgress;
    /// <summary>
    /// Half-width, in seconds, of the random spread applied to fake loading durations.
    /// </summary>
    float _randomizeFactor = 1.5f;

    /// <summary>
    /// Ranges from 0 to 100, not 0 to 1.
    /// </summary>
    public float Progress {
        get { return _currentProgress; }
    }

    public void LoadSceneAndShowLoadingScreen(string name, bool showAd = false) {
        StartCoroutine(Loading(name, showAd));
    }

    public void LoadSceneAndShowLoadingScreen(int index, bool showAd = false) {
        // Passes an empty name; any index other than -1 makes Loading load by index instead of by
        // name.
        StartCoroutine(Loading(string.Empty,showAd, index));
    }

    public void ShowFakeLoadingScreen(float duration, bool showAd = false, bool randomize = false) {
        StartCoroutine(FakeLoading(duration, showAd, randomize));
    }

    public void ShowLoadingScreen() {
        
        if (_screen != null) {
            _screen.SetActive(true);
        }
        ShowLoadingAnimation();
    }

    public void HideLoadingScreen() {
        if (_screen != null) {
            _screen.SetActive(false);
        }
    }

   
    
    /// <summary>
    /// A second copy destroys only this component and leaves the first instance in place.
    /// </summary>
    void Awake() {
        if(_instance != null) {
            Destroy(this);
            return;
        }

        _instance = this;
        _sceneLoader = new SceneLoader();
        _adHandler = GetComponent<IAdHandler>();
        // Keeps the GameObject, and with it this instance and its running coroutines, across scene
        // loads.
        DontDestroyOnLoad(this);
    }

	void Start () {
        ShowLoadingAnimation();
    }

    /// <summary>
    /// The animation is enabled inside GetLoadingAnimation before Init runs, so its OnEnable does
    /// not yet have this screen.
    /// </summary>
    void ShowLoadingAnimation() {
        _loadingAnimation = GetLoadingAnimation(_giveRandomLoadingAnimation);
        if (_loadingAnimation != null) {
            _loadingAnimation.Init(this);
        }
    }

    /// <summary>
    /// Uses _defaultAnimation unless random is requested and _animations has entries. The int Range
    /// excludes its upper end, so with 3 animations the index is 0, 1 or 2. When no random pick is
    /// made, _defaultAnimation must be assigned.
    /// </summary>
    LoadingAnimation GetLoadingAnimation(bool random) {

        LoadingAnimation loadAnimation = _defaultAnimation;

        if (random && _animations != null && _animations.Length > 0) {
            int index = UnityEngine.Random.Range(0, _animations.Length);
            loadAnimation = _animations[index];
        }

        return ReturnAndEnable(loadAnimation);
    }

    LoadingAnimation ReturnAndEnable(LoadingAnimation loadingAnimation) {
        loadingAnimation.gameObject.SetActive(true);
        return loadingAnimation;
    }

    bool ShowAd() {

        bool hasShown = false;

        Debug.Log("LoadingScreen - Show Ad - Begin");

        if(!_isShowingAd) {


            _isShowingAd = true;

            Debug.Log("LoadingScreen - Show Ad - Ask for ad");

            _adHandler.Show((status) =>
            {
                Debug.Log("Ad status : " + status);
                hasShown= true;
                _isShowingAd = false;
            });
            
        }
        _isShowingAd = false;
        return hasShown;
    }
  

    IEnumerator Loading(string name, bool showAd, int index = -1) {
        

        ShowLoadingScreen();
        _currentProgress = 0.0f;
        AsyncOperation progress = index == -1 ? _sceneLoader.LoadSceneAsync(name, LoadMode.Single) : 
                                                _sceneLoader.LoadSceneAsync(index, LoadMode.Single);
        // Polled once per frame; an AsyncOperation progress of 0.5 shows as 50.
        while(!progress.isDone) {
            _currentProgress = progress.progress * 100.0f;
            yield return progress.isDone;
        }
        // Set to 100 after the load, whatever the last polled value was.
        _currentProgress = 100.0f;

        if (showAd) {
            ShowAd();
        }

        HideLoadingScreen();
    }

    IEnumerator FakeLoading(float duration, bool showAd, bool randomize) {
        bool loading = true;
        float counter = 0.0f;

        ShowLoadingScreen();
        _currentProgress = 0.0f;

        // Durations under one second are raised to one second.
        if(duration < 1.0f) {
            duration = 1.0f;
        }

        // For example, a duration of 2 becomes a random value between 0.5 and 3.5 seconds. A
        // duration below 1.5 is first raised to 1.5, which gives a range of 0 to 3.
        if (randomize) {

            if (duration < _randomizeFactor) {
                duration = _randomizeFactor;
            }

            duration = UnityEngine.Random.Range(duration - _randomizeFactor, duration + _randomizeFactor);
        }
        
      

        // Progress is the counter over the duration in percent, so 1 second into 2 gives 50. The
        // loop ends on the first frame past the duration, and that frame can read slightly over
        // 100 before it is set to 100 below.
        while(loading) {
            counter += Time.deltaTime;

            _currentProgress = (counter/duration) * 100.0f;

            if(counter > duration) {
                loading = false;
            }
            yield return counter;
        }

        _currentProgress = 100.0f;

        if (showAd) {
            ShowAd();
        }

        HideLoadingScreen();
    }
}
