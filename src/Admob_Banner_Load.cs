/*
 * Creates a bottom banner on Start, requests its first ad and publishes it through a static field.
 */
using UnityEngine;

//Ads
using GoogleMobileAds.Api;

[System.Serializable]
public class Admob_Banner_Load : MonoBehaviour {

    /// <summary>
    /// Unity serializes this public field, and the banner is built with it.
    /// </summary>
    public string adUnitId;
    // Kept here for Admob_Banner_Show, Admob_Banner_Hide and Admob_Banner_Refresh.
    public static BannerView bannerView;

    void Start() {
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }
}
