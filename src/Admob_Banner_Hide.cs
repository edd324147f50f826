using UnityEngine;
using System.Collections;

//Ads
using GoogleMobileAds.Api;

[System.Serializable]
public class Admob_Banner_Hide : MonoBehaviour {

    void Start() {
        StartCoroutine(HideBanner());
    }

    IEnumerator HideBanner() {
        while (true) {
            yield return new WaitForSeconds(1);
            // Polls once per second: once the game can be played, the banner is hidden.
            if (Controller.canPlay) {
                Admob_Banner_Load.bannerView.Hide();
            }
        }
    }
}
