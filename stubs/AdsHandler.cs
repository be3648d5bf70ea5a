// Stand-in for the ad network: LoadAd stands for showing an ad to its end.
using System;
using UnityEngine;

public class AdsHandler : MonoBehaviour {
    public static AdsHandler Instance { get; private set; }

    public event Action handleFailed;
    public event Action handleFinished;

    void Awake() {
        Instance = this;
    }

    public void LoadAd() {
        Debug.Log("AdsHandler: ad shown to its end");
        if (handleFinished != null) {
            handleFinished();
        }
    }
}
