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
        bool h = true;

        while (true) {
            yield return new WaitForSeconds(1);
            // Polls once per second and compares against true; the matching branch is empty, so
            // nothing changes yet.
            if (Controller.canPlay == h) {
            }
        }
    }
}
