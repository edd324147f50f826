using UnityEngine;

//Ads
using GoogleMobileAds.Api;

[System.Serializable]
public class Admob_Banner_Show : MonoBehaviour {

    /// <summary>
    /// Empty hook, so attaching this component shows no banner.
    /// </summary>
    void Start() {
    }
}
