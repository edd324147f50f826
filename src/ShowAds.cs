/*
 * Shows an interstitial through the ChartboostAd instance as soon as this object starts.
 */
using UnityEngine;

//Ads
using GoogleMobileAds.Api;

[System.Serializable]
public class ShowAds : MonoBehaviour {

    void Start() {
        ChartboostAd.Instance().ShowInterstitialAd();
    }
}
