/*
 * Start runs as a coroutine: it waits one second, then asks the ChartboostAd instance to load an
 * interstitial.
 */
using UnityEngine;
using System.Collections;

//Ads
using GoogleMobileAds.Api;

[System.Serializable]
public class Admob_Load_Interstitial : MonoBehaviour {

    IEnumerator Start() {
        yield return new WaitForSeconds(1);
        ChartboostAd.Instance().LoadInterstitialAd(true);
    }
}
