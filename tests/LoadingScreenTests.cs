using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingScreenTests : SceneTest {
    /// <summary>
    /// Expected verbatim as the last log line after a successful ad.
    /// </summary>
    const string AdSuccess = "Ad status : Ad is showed succesfully";

    // A scene as Unity loads it: its objects made inactive, their serialized fields set, then activated.
    readonly LoadingScreen _loading;
    readonly GameObject _screen;

    /// <summary>
    /// The Screen is hidden before it is assigned, so the loading screen starts with its screen
    /// off.
    /// </summary>
    public LoadingScreenTests() {
        _loading = new GameObject("LoadingScreen", _scene).AddComponent<LoadingScreen>();
        _screen = new GameObject("Screen", _loading.gameObject);
        _screen.SetActive(false);
        Host.SetField(_loading, "_screen", _screen);
    }

    /// <summary>
    /// Each animation's object starts inactive under the Screen; with isDefault it also becomes the
    /// default animation, so the last such call wins.
    /// </summary>
    T Animation<T>(string name, bool isDefault = true) where T : LoadingAnimation, new() {
        GameObject gameObject = new GameObject(name, _screen);
        gameObject.SetActive(false);
        T animation = gameObject.AddComponent<T>();
        if (isDefault) {
            Host.SetField(_loading, "_defaultAnimation", animation);
        }
        return animation;
    }

    void StartScene() {
        _scene.SetActive(true);
        Host.Frame(0.1f);
    }

    [Fact]
    public void LoadsSceneByNameBehindTheScreenWithTheProgressBarFilling() {
        ProgressAnimation progress = Animation<ProgressAnimation>("Progress");
        progress.Image = progress.gameObject.AddComponent<Image>();
        SwitchScene switchScene = new GameObject("SwitchScene", _scene).AddComponent<SwitchScene>();
        StartScene();

        switchScene.LoadLevelWithLoadingScreen("Level1");
        Assert.True(_screen.activeSelf);
        Assert.True(progress.gameObject.activeInHierarchy);
        // Five frames bring the one-second load to half, so Progress is expected near 50 and the
        // fill at Progress / 100, with Splash still loaded.
        Host.Run(0.5f);
        Assert.InRange(_loading.Progress, 30f, 70f);
        Assert.Equal(_loading.Progress / 100f, progress.Image.fillAmount);
        Assert.Equal("Splash", Application.loadedLevelName);

        // Six more frames: the load completes at the tenth or eleventh step, and the frame to
        // spare covers float rounding in the summed 0.1 s steps.
        Host.Run(0.6f);
        Assert.Equal(100f, _loading.Progress);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.False(_screen.activeSelf);
        Assert.False(progress.gameObject.activeSelf);
    }

    [Fact]
    public void LoadsSceneByIndexBehindTheScreen() {
        Animation<StaticLoading>("Static");
        StartScene();

        // The test expects build index 2 to be Level1.
        _loading.LoadSceneAndShowLoadingScreen(2);
        Assert.True(_screen.activeSelf);
        Host.Run(1.1f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.False(_screen.activeSelf);
    }

    [Fact]
    public void ASecondLoadingScreenLeavesTheFirstAsTheInstance() {
        Animation<StaticLoading>("Static");
        StartScene();

        // Its object is under the active scene, so its Awake runs at once, and the first instance
        // is expected to stay.
        new GameObject("LoadingScreen", _scene).AddComponent<LoadingScreen>();
        Assert.Same(_loading, LoadingScreen.Instance);
    }

    [Fact]
    public void FakeLoadingShowsTheScreenForItsDurationOfAtLeastOneSecondOrARandomOneAroundIt() {
        Animation<StaticLoading>("Static");
        TestLoadingScreen test = new GameObject("Test", _scene).AddComponent<TestLoadingScreen>();
        test.LoadingScreen = _loading;
        StartScene();

        // TestLoadingScreen reacts to this GUILayout label, which is pressed only in this frame.
        Host.Frame(0.1f, "Fake Loading");
        Host.Run(1.5f);
        Assert.True(_screen.activeSelf);
        // At 1.6 s the screen is still up with progress between 70 and 85; 0.6 s later it is gone
        // with progress at 100.
        Assert.InRange(test.Progress, 70f, 85f);
        Host.Run(0.6f);
        Assert.False(_screen.activeSelf);
        Assert.Equal(100f, test.Progress);

        // Asked for 0.2 s, the screen is expected up after 0.8 s and gone by 1.2 s, held to the
        // one-second minimum.
        _loading.ShowFakeLoadingScreen(0.2f);
        Host.Run(0.8f);
        Assert.True(_screen.activeSelf);
        Host.Run(0.4f);
        Assert.False(_screen.activeSelf);

        // Randomized, the duration is drawn within 1.5 s of the given one.
        HashSet<int> frames = new HashSet<int>();
        for (int run = 0; run < 5; run++) {
            _loading.ShowFakeLoadingScreen(3f, false, true);
            int frame = 0;
            while (_screen.activeSelf) {
                Host.Frame(0.1f);
                frame++;
            }
            // 1.5 to 4.5 s at 0.1 s a frame gives 15 to 45 frames; the upper bound allows one more
            // frame for rounding.
            Assert.InRange(frame, 15, 46);
            frames.Add(frame);
        }
        // Five equal draws would mean no randomizing took place.
        Assert.True(frames.Count > 1);
    }

    [Fact]
    public void FakeAdAfterLoadingShowsItsCanvasThenReportsOrReportsItsErrorAtOnce() {
        Animation<StaticLoading>("Static");
        FakeAd ad = _loading.gameObject.AddComponent<FakeAd>();
        ad.AdCanvas = new GameObject("AdCanvas", _loading.gameObject);
        ad.AdCanvas.SetActive(false);
        TestLoadingScreen test = new GameObject("Test", _scene).AddComponent<TestLoadingScreen>();
        test.Name = "Level1";
        test.LoadingScreen = _loading;
        StartScene();

        bool shown = false, failed = false;
        // FakeAd succeeds or fails at random, so attempts repeat, up to 100, until each outcome
        // has been seen.
        for (int attempt = 0; attempt < 100 && !(shown && failed); attempt++) {
            // Marks the log position before this attempt, so the check below looks only at this
            // attempt's output.
            int start = Log.Length;
            Host.Frame(0.1f, "Load Level");
            Host.Run(1.2f);
            Assert.Equal("Level1", Application.loadedLevelName);
            // On success, the canvas is still up 2.0 s after the press and gone by 4.5 s, and the
            // status is logged only once it closes.
            if (ad.AdCanvas.activeSelf) {
                Assert.DoesNotContain(AdSuccess, Log.Substring(start));
                Host.Run(0.7f);
                Assert.True(ad.AdCanvas.activeSelf);
                Host.Run(2.5f);
                Assert.False(ad.AdCanvas.activeSelf);
                Assert.EndsWith(AdSuccess, Log.TrimEnd());
                shown = true;
            } else {
                // On failure, the canvas never shows and the error is already the last line.
                Assert.EndsWith("Ad status : Ad has error try again later", Log.TrimEnd());
                failed = true;
            }
            // Loading Splash synchronously resets the scene for the next attempt.
            Application.LoadLevel("Splash");
        }
        Assert.True(shown && failed);
    }

    [Fact]
    public void ShowAdReportsThroughTheAdNetworkOrThatItIsMissing() {
        string status = null;
        // Without an AdsHandler, the callback is expected to report that the instance is missing.
        new GameObject("Ad").AddComponent<ShowAd>().Show(message => status = message);
        Assert.Equal("Adshandler instance is null", status);

        Animation<StaticLoading>("Static");
        _loading.gameObject.AddComponent<ShowAd>();
        _loading.gameObject.AddComponent<AdsHandler>();
        SwitchScene switchScene = new GameObject("SwitchScene", _scene).AddComponent<SwitchScene>();
        StartScene();

        switchScene.LoadLevelWithLoadingScreenAndAd("Level2");
        Host.Run(1.1f);
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.Contains("AdsHandler: ad shown to its end", Log);
        Assert.EndsWith(AdSuccess, Log.TrimEnd());
    }

    [Fact]
    public void ScreenShowsARandomAnimationEachTimeAndStopsAndResetsItWhenItHides() {
        ProgressAnimation progress = Animation<ProgressAnimation>("Progress", false);
        progress.Image = progress.gameObject.AddComponent<Image>();
        LoopAnimation loop = Animation<LoopAnimation>("Loop", false);
        StaticLoading still = Animation<StaticLoading>("Static", false);
        Host.SetField(_loading, "_animations", new LoadingAnimation[] { progress, loop, still });
        Host.SetField(_loading, "_giveRandomLoadingAnimation", true);
        StartScene();
        // Start has enabled one already, under the hidden screen: the first show adds a second.
        _loading.ShowLoadingScreen();
        _loading.HideLoadingScreen();

        HashSet<string> shown = new HashSet<string>();
        for (int run = 0; run < 20; run++) {
            _loading.ShowLoadingScreen();
            Host.Frame(0.1f);
            // Exactly one animation is expected to be active in the hierarchy while the screen
            // shows.
            LoadingAnimation active = Assert.Single(new LoadingAnimation[] { progress, loop, still }, animation => animation.gameObject.activeInHierarchy);
            shown.Add(active.gameObject.name);
            _loading.HideLoadingScreen();
            // Hiding turns off each animation's own object, not just the screen.
            Assert.False(progress.gameObject.activeSelf || loop.gameObject.activeSelf || still.gameObject.activeSelf);
        }
        Assert.True(shown.Count > 1);
    }

    [Fact]
    public void LoopAnimationFillsOverItsDurationAndStartsAgain() {
        LoopAnimation loop = Animation<LoopAnimation>("Loop");
        loop.Image = loop.gameObject.AddComponent<Image>();
        loop.Duration = 1f;
        StartScene();
        // This frame passes while the screen is hidden, so the loop is inactive and does not
        // advance.
        Host.Frame(0.25f);

        _loading.ShowLoadingScreen();
        List<float> fills = new List<float>();
        for (int frame = 0; frame < 6; frame++) {
            Host.Frame(0.25f);
            fills.Add(loop.Image.fillAmount);
        }
        // With a Duration of 1 and quarter-second frames, the fill rises by 0.25, wraps from 1 to
        // 0 and rises again.
        Assert.Equal(new[] { 0.5f, 0.75f, 1f, 0f, 0.25f, 0.5f }, fills);

        _loading.HideLoadingScreen();
        Host.Frame(0.25f);
        // An inactive object gets no Update here, so the fill is expected to stay at its last
        // value.
        Assert.Equal(0.5f, loop.Image.fillAmount);
        Assert.False(loop.gameObject.activeSelf);
    }

    [Fact]
    public void SwitchSceneLoadsAtOnceAndTheSplashSwitchesHomeAfterItsWait() {
        Animation<StaticLoading>("Static");
        new GameObject("Splash", _scene).AddComponent<AutomaticSceneSwitch>();
        SwitchScene switchScene = new GameObject("SwitchScene", _scene).AddComponent<SwitchScene>();
        _scene.SetActive(true);

        // Four quarter-second frames leave Splash loaded; the fifth, ending at 1.25 s, is expected
        // to switch to Home.
        Host.Run(1f, 0.25f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Host.Frame(0.25f);
        Assert.Equal("Home", Application.loadedLevelName);

        switchScene.LoadLevel("Level2");
        // LoadLevel switches the scene synchronously, with no frame run.
        Assert.Equal("Level2", Application.loadedLevelName);
    }
}
