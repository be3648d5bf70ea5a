using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Analysis;
using Xunit;

public class AnalyticsTests : SceneTest {
    /// <summary>
    /// A null button leaves the behaviour reachable only through onStart or a direct Click.
    /// </summary>
    AnalyticsBehaviour Behaviour(CategoryType category, ActionType action, bool onStart, Button button = null) {
        AnalyticsBehaviour behaviour = _scene.AddComponent<AnalyticsBehaviour>();
        Host.SetField(behaviour, "_category", category);
        Host.SetField(behaviour, "_actionType", action);
        Host.SetField(behaviour, "_onStart", onStart);
        Host.SetField(behaviour, "_button", button);
        return behaviour;
    }

    [Fact]
    public void SendsEachCategoryOnStartAndOnAButtonClick() {
        new GameObject("Analytics", _scene).AddComponent<AnalyticsManager>().DEBUG = true;
        Button play = new GameObject("Play", _scene).AddComponent<Button>();
        Button ad = new GameObject("Ad", _scene).AddComponent<Button>();
        Behaviour(CategoryType.Game, ActionType.Start, true);
        Host.SetField(Behaviour(CategoryType.Level, ActionType.Complete, false, play), "_levelName", "Level1");
        Host.SetField(Behaviour(CategoryType.AD, ActionType.Show, false, ad), "_adType", AdType.Video);
        AnalyticsBehaviour buy = Behaviour(CategoryType.IAP, ActionType.Purchase, false);
        _scene.SetActive(true);
        Host.Frame(0.1f);
        // Events on start are expected with an empty label and a value of -1, plus a debug line
        // because DEBUG is set.
        Assert.Contains("GoogleAnalytics event: category 'Game', action 'Start', label '', value -1", Log);
        Assert.Contains("<b> Category : </b>Game<b> Action : </b>Start", Log);

        play.onClick.Invoke();
        ad.onClick.Invoke();
        buy.Click();
        // Level puts the level name into the category, while AD puts the ad type into the label.
        Assert.Contains("GoogleAnalytics event: category 'Level : Level1', action 'Complete', label '', value -1", Log);
        Assert.Contains("GoogleAnalytics event: category 'AD', action 'Show', label 'Video', value -1", Log);
        Assert.Contains("GoogleAnalytics event: category 'IAP', action 'Purchase', label '', value -1", Log);
    }

    [Fact]
    public void SendsNothingForTheUnknownCategoryOrWithoutAManager() {
        AnalyticsBehaviour withoutManager = Behaviour(CategoryType.Game, ActionType.Start, true);
        _scene.SetActive(true);
        Host.Frame(0.1f);
        withoutManager.Click();

        // The unknown behaviour keeps its default fields, so its category is Unknown, the enum's
        // first value.
        new GameObject("Analytics").AddComponent<AnalyticsManager>();
        AnalyticsBehaviour unknown = new GameObject("Unknown").AddComponent<AnalyticsBehaviour>();
        Host.Frame(0.1f);
        unknown.Click();
        Assert.DoesNotContain("GoogleAnalytics event", Log);
    }
}
