/*
 * Simulates an ad for testing. Show either fails at random and reports the error to the callback
 * right away, or turns on AdCanvas and keeps the callback. A random 1 to 3 seconds later, ShowAd
 * reports success, hides the canvas and clears the stored callback.
 */
using System;
using UnityEngine;

public class FakeAd : MonoBehaviour,IAdHandler
{
    const int Max = 100;
    const int Min = 0;
    const string ErrorMessage = "Ad has error try again later";
    const string SuccesMessage = "Ad is showed succesfully";
    Action<string> _callback;

    public GameObject AdCanvas;

    public void Show(Action<string> onAdCompleted)
    {

        bool hasError = AdHasError();

        if (hasError)
        {
            if (onAdCompleted != null)
            {
                onAdCompleted(ErrorMessage);
            }
        }
        else
        {
            // Kept in a field because the success report happens later, in the delayed ShowAd
            // call.
            _callback = onAdCompleted;
            if (AdCanvas != null)
            {
                AdCanvas.SetActive(true);
            }
            // pretend the ad is showing for a bit
            Invoke("ShowAd", UnityEngine.Random.Range(1f, 3f));
        }
    }

    /// <summary>
    /// Reached only through Invoke by its name string, so renaming this method stops the delayed
    /// report.
    /// </summary>
    private void ShowAd()
    {
        if (_callback != null)
        {
            _callback(SuccesMessage);
        }
        if (AdCanvas != null)
        {
            AdCanvas.SetActive(false);
        }

        _callback = null;
    }

    private bool AdHasError()
    {
        // The int overload of Range excludes Max, so n runs from 0 to 99. Values 76 to 99 count as
        // failures: 24 out of 100, about a 24% error chance.
        var n = UnityEngine.Random.Range(Min, Max);
        return n > 75;
    }
}
