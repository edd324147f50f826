using UnityEngine;
using System.Collections;

//Ads
using GoogleMobileAds.Api;

[System.Serializable]
public class Admob_Banner_Refresh : MonoBehaviour {

    void Start() {
        // Survives scene loads, so the coroutine keeps running across scenes.
        DontDestroyOnLoad(transform.gameObject);
        StartCoroutine(Refresh());
    }

   IEnumerator Refresh() {
        // Loops forever on a thirty-second wait, with no work between waits.
        while (true)
            yield return new WaitForSeconds(30);
    }
}
