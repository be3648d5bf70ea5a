/*
 * Base for loading visuals. Enabling starts animating, disabling resets the values and deactivates
 * the object, and while animating Update copies the loading screen's 0 to 100 progress into
 * _progress. Overrides of OnEnable or OnDisable must call the base to keep _isAnimating in step.
 */
using UnityEngine;

public class LoadingAnimation : MonoBehaviour {

    protected LoadingScreen _loadingScreen;
    protected float _progress;
    protected bool _isAnimating;

    /// <summary>
    /// LoadingScreen calls this only after it has already enabled the object.
    /// </summary>
    public void Init(LoadingScreen loadingScreen) {
        _loadingScreen = loadingScreen;
    }

    public virtual void Show() {
        gameObject.SetActive(true);
    }

    protected virtual void Update() {
        if (!_isAnimating) { return; }

	    if (_loadingScreen != null) {
	        _progress = _loadingScreen.Progress;
	    }
	}

    protected virtual void OnEnable() {
        _isAnimating = true;
    }

    protected virtual void OnDisable() {

        ResetValues();

        
    }

    protected virtual void ResetValues() {
        _progress = 0.0f;
        _isAnimating = false;
        gameObject.SetActive(false);
    }
}
