/*
 * Every frame while animating, fills an Image to match the loading screen's progress, mapping 0 to
 * 100 onto a fill of 0 to 1; for example, 45 gives 0.45.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ProgressAnimation : LoadingAnimation
{
    public Image Image;

    protected override void OnEnable() {
        base.OnEnable();
        StartCoroutine(Animate());
    }

    IEnumerator Animate() {

        float counter = 0.0f;

        // LoadingScreen enables this object before calling Init, so the first run falls back to
        // the singleton.
        if (_loadingScreen == null) {
            _loadingScreen = LoadingScreen.Instance;
        }

        while(_isAnimating) {

            if (_loadingScreen != null) {
                counter = _loadingScreen.Progress; 
            }

            if (Image != null) {
                Image.fillAmount = counter / 100.0f;
            }
            yield return null;
        }
    }

}
