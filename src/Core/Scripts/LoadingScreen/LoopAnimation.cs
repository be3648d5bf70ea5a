/*
 * Loops an Image fill from 0 to 1 every Duration seconds while enabled. One coroutine runs
 * throughout: finishing a cycle only resets the counter, and the loop ends once _isAnimating turns
 * false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LoopAnimation : LoadingAnimation
{

    public Image Image;
    public float Duration;

    float _counter = 0.0f;
    bool _isRunning;

    /// <summary>
    /// base.OnEnable must run first because it sets _isAnimating; without it, Animate's loop would
    /// exit at once.
    /// </summary>
    protected override void OnEnable() {
        base.OnEnable();
        StartAnimation();
    }

    protected override void OnDisable() {
        base.OnDisable();
        StopAnimation();
    }

    protected virtual void StartAnimation() {
        _counter = 0.0f;
        
        // _isRunning stays true across cycles, so the restart from OnComplete does not start a
        // second coroutine.
        if (!_isRunning) {
            StartCoroutine(Animate());    
        }
        
    }

    protected virtual  void StopAnimation() {
        _isAnimating = false;
        _isRunning = false;
        StopCoroutine(Animate());
    }

    protected virtual void OnComplete() {
        StartAnimation();
    }

    IEnumerator Animate() {
        _isRunning = true;
        while(_isAnimating) {
            _counter += Time.deltaTime;
            // With a Duration of 2, the fill is 0.5 after 1 second. Once the counter passes 2 it
            // resets, so that frame shows 0.
            if (_counter > Duration) {
               OnComplete(); 
            }
            if (Image != null) {
                Image.fillAmount = _counter / Duration;
            }
            yield return null;
        }
    }
}
