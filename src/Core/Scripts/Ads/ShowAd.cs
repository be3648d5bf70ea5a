/*
 * Adapts the AdsHandler singleton to IAdHandler. Without an instance it reports an error at once.
 * Otherwise it maps the handler's failure and finish events to fixed messages for the caller, then
 * asks it to load an ad.
 */
using System;
using UnityEngine;

public class ShowAd : MonoBehaviour,IAdHandler
{
    const string ErrorMessage = "Ad has error try again later";
    const string SuccesMessage = "Ad is showed succesfully";

    public void Show(Action<string> onAdCompleted) {
        AdsHandler handler = AdsHandler.Instance;

        if(handler == null) {
            Raise(onAdCompleted, "Adshandler instance is null");
            return;
        }

        // Subscribed before LoadAd so that a result raised during that call still reaches the
        // callback.
        handler.handleFailed += () =>
        {
            Raise(onAdCompleted,ErrorMessage);
           
        };

        handler.handleFinished += () =>
        {
            Raise(onAdCompleted,SuccesMessage);
        };

        handler.LoadAd();
        

    }

    /// <summary>
    /// Skips a null callback, so callers may pass none.
    /// </summary>
    void Raise(Action<string> handler, string message) {
        if(handler != null) {
            handler(message);
        }
    }
}
