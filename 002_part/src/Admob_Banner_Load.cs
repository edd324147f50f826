using UnityEngine;

//Ads
using GoogleMobileAds.Api;

[System.Serializable]
public class Admob_Banner_Load : MonoBehaviour {

    /// <summary>
    /// Empty hook, so attaching this component loads no banner.
    /// </summary>
    void Start() {
    }
}
