// Does Unity's part for the scripts: the build's scene list, one scene's objects with their serialized fields,
// and the frame loop, with the buttons pressed read from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Analysis;

// Splash, at index 0, counts as loaded from the start, so by build index Level1 is 2.
Host.Reset("Splash", "Home", "Level1", "Level2");
// The root stays inactive while the objects under it are built and their fields set, so no Awake
// or OnEnable runs until it is activated below.
GameObject scene = new GameObject("Scene");
scene.SetActive(false);
Dictionary<string, Button> buttons = new Dictionary<string, Button>();

LoadingScreen loading = new GameObject("LoadingScreen", scene).AddComponent<LoadingScreen>();
GameObject adCanvas = new GameObject("AdCanvas", loading.gameObject);
adCanvas.SetActive(false);
// With the network argument, ads go through ShowAd and the AdsHandler; otherwise FakeAd shows the
// hidden canvas made above.
if (args.Contains("network")) {
    loading.gameObject.AddComponent<ShowAd>();
    loading.gameObject.AddComponent<AdsHandler>();
} else {
    loading.gameObject.AddComponent<FakeAd>().AdCanvas = adCanvas;
}
// Hidden at first; the animations are created under it, so an animation counts as active in the
// hierarchy only while the screen is on.
GameObject screen = new GameObject("Screen", loading.gameObject);
screen.SetActive(false);
ProgressAnimation progress = Animation<ProgressAnimation>("Progress");
progress.Image = progress.gameObject.AddComponent<Image>();
LoopAnimation loop = Animation<LoopAnimation>("Loop");
loop.Image = loop.gameObject.AddComponent<Image>();
loop.Duration = 1f;
LoadingAnimation[] animations = { progress, loop, Animation<StaticLoading>("Static") };
// Each name must match a field of LoadingScreen exactly: for an unknown one, GetField returns null
// and the call throws.
Host.SetField(loading, "_screen", screen);
Host.SetField(loading, "_defaultAnimation", progress);
Host.SetField(loading, "_animations", animations);
Host.SetField(loading, "_giveRandomLoadingAnimation", true);

new GameObject("Splash", scene).AddComponent<AutomaticSceneSwitch>();
TestLoadingScreen test = new GameObject("Test", scene).AddComponent<TestLoadingScreen>();
test.Name = "Level1";
test.LoadingScreen = loading;

GameObject analytics = new GameObject("Analytics", scene);
analytics.AddComponent<AnalyticsManager>().DEBUG = true;
// A null button marks an event sent on start; the other three get a button of that label that
// standard input can press.
Analytics(CategoryType.Game, ActionType.Start, null);
Analytics(CategoryType.Level, ActionType.Start, "Play", "_levelName", "Level1");
Analytics(CategoryType.AD, ActionType.Show, "Ad", "_adType", AdType.Interstitial);
Analytics(CategoryType.IAP, ActionType.Purchase, "Buy");

SwitchScene switchScene = new GameObject("SwitchScene", scene).AddComponent<SwitchScene>();
UiButton("Home").onClick.AddListener(() => switchScene.LoadLevel("Home"));
UiButton("Level2").onClick.AddListener(() => switchScene.LoadLevelWithLoadingScreen("Level2"));
UiButton("Level2 with ad").onClick.AddListener(() => switchScene.LoadLevelWithLoadingScreenAndAd("Level2"));

// Activating the root sends Awake and OnEnable to every component whose object is now active in
// the hierarchy.
scene.SetActive(true);
int frames = 0;
string state = null;
// Two seconds of frames with nothing pressed, then five seconds after each line read.
Run(2f, null);
string line;
while ((line = Console.ReadLine()) != null) {
    Console.WriteLine("> " + line);
    if (buttons.TryGetValue(line, out Button button)) {
        button.onClick.Invoke();
    } else if (line != string.Empty && line != "Load Level" && line != "Fake Loading") {
        Console.WriteLine("No button is labelled '" + line + "'");
    }
    Run(5f, line);
}

// Runs frames of 0.1 simulated seconds, the label pressed in the first, and prints the state when it changes.
void Run(float seconds, string pressed) {
    // Ten frames per simulated second: 2 s gives 20 frames, 5 s gives 50.
    for (int frame = 0; frame < seconds * 10; frame++) {
        Host.Frame(0.1f, frame == 0 ? pressed : null);
        frames++;
        // For example "scene Splash, screen on, progress 45, animation Progress 0.45, ad canvas
        // off"; an animation without an Image, such as Static, prints only its name.
        string now = "scene " + Application.loadedLevelName + ", screen " + (screen.activeSelf ? "on" : "off")
            + ", progress " + loading.Progress.ToString("0") + ", animation"
            + string.Concat(animations.Where(a => a.gameObject.activeInHierarchy).Select(a => (" " + a.gameObject.name + " " + a.GetComponent<Image>()?.fillAmount.ToString("0.00")).TrimEnd()))
            + ", ad canvas " + (adCanvas.activeSelf ? "on" : "off");
        if (now != state) {
            state = now;
            // The clock counts every frame run so far, so the first frame after the warm-up prints
            // 2.1 s.
            Console.WriteLine("[" + (frames / 10f).ToString("0.0") + " s] " + now);
        }
    }
}

T Animation<T>(string name) where T : LoadingAnimation, new() {
    GameObject gameObject = new GameObject(name, screen);
    gameObject.SetActive(false);
    return gameObject.AddComponent<T>();
}

Button UiButton(string name) {
    // A second button with the same label replaces the first in the map, so input clicks only the
    // newest.
    buttons[name] = new GameObject(name, scene).AddComponent<Button>();
    return buttons[name];
}

void Analytics(CategoryType category, ActionType action, string button, string field = null, object value = null) {
    AnalyticsBehaviour behaviour = analytics.AddComponent<AnalyticsBehaviour>();
    Host.SetField(behaviour, "_category", category);
    Host.SetField(behaviour, "_actionType", action);
    Host.SetField(behaviour, "_onStart", button == null);
    Host.SetField(behaviour, "_button", button == null ? null : UiButton(button));
    if (field != null) {
        Host.SetField(behaviour, field, value);
    }
}
