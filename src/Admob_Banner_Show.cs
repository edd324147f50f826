/*
 * Shows the shared banner on Start, which needs Admob_Banner_Load to have created it.
 */
using UnityEngine;

//Ads
using GoogleMobileAds.Api;

[System.Serializable]
public class Admob_Banner_Show : MonoBehaviour {

    void Start() {
        Admob_Banner_Load.bannerView.Show();
    }
}
