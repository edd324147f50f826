/*
 * Keeps this object alive across scene loads and requests a fresh ad for the shared banner every
 * thirty seconds.
 */
using UnityEngine;
using System.Collections;

//Ads
using GoogleMobileAds.Api;

[System.Serializable]
public class Admob_Banner_Refresh : MonoBehaviour {

    void Start() {
        DontDestroyOnLoad(transform.gameObject);
        StartCoroutine(Refresh());
    }

   IEnumerator Refresh() {
        // Loads the banner again every thirty seconds.
        while (true) {
            yield return new WaitForSeconds(30);
            // Needs Admob_Banner_Load to have set bannerView first.
            Admob_Banner_Load.bannerView.LoadAd(new AdRequest.Builder().Build());
        }
    }
}
