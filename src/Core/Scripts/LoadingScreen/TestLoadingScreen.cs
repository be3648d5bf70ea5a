/*
 * IMGUI test panel that loads Name with the loading screen and an ad, or runs a two-second fake
 * load. It also mirrors Progress into a public field for viewing in the inspector.
 */
using UnityEngine;

public class TestLoadingScreen : MonoBehaviour
{

    public string Name;
    public LoadingScreen LoadingScreen;

    public float Progress;

    void OnGUI() {
        if (GUILayout.Button("Load Level")) {
            LoadingScreen.LoadSceneAndShowLoadingScreen(Name, true);
        }

        if (GUILayout.Button("Fake Loading")) {
            LoadingScreen.ShowFakeLoadingScreen(2.0f);
        }

        Progress = LoadingScreen.Progress;
    }
}
