/*
 * Scene-switching entry points for UI events: a direct load, or a load through the LoadingScreen
 * singleton with or without an ad. The last two need LoadingScreen.Instance to exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchScene : MonoBehaviour
{
    public void LoadLevel(string levelName) {
       Application.LoadLevel(levelName);
    }

    public void LoadLevelWithLoadingScreen(string levelName) {
        LoadingScreen.Instance.LoadSceneAndShowLoadingScreen(levelName, false);
    }

    public void LoadLevelWithLoadingScreenAndAd(string levelName) {
        LoadingScreen.Instance.LoadSceneAndShowLoadingScreen(levelName, true);
    }
}
