/*
 * Shows an interstitial ad, waits 0.2 seconds, asks the object named Controller to run SetInt,
 * then loads the scene matching the static Controller.level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading_Restart : MonoBehaviour
{

	public GameObject controller;

	/// <summary>
	/// Declaring Start as an IEnumerator makes Unity run it as a coroutine, which allows the wait
	/// below.
	/// </summary>
	public IEnumerator Start()
	{
		ChartboostAd.Instance().ShowInterstitialAd();
		controller = GameObject.Find("Controller");
		yield return new WaitForSeconds(0.2f);
		controller.SendMessage("SetInt", SendMessageOptions.DontRequireReceiver);
		// A level of 0 is treated as level 1.
		if (Controller.level == 0) Controller.level = 1;
		
		// A level outside 1 to 12 loads no scene, so this one stays open.
		if (Controller.level == 1) Application.LoadLevel("Level_01");
		if (Controller.level == 2) Application.LoadLevel("Level_02");
		if (Controller.level == 3) Application.LoadLevel("Level_03");
		if (Controller.level == 4) Application.LoadLevel("Level_04");
		if (Controller.level == 5) Application.LoadLevel("Level_05");
		if (Controller.level == 6) Application.LoadLevel("Level_06");
		if (Controller.level == 7) Application.LoadLevel("Level_07");
		if (Controller.level == 8) Application.LoadLevel("Level_08");
		if (Controller.level == 9) Application.LoadLevel("Level_09");
		if (Controller.level == 10) Application.LoadLevel("Level_10");
		if (Controller.level == 11) Application.LoadLevel("Level_11");
		if (Controller.level == 12) Application.LoadLevel("Level_12");
	}
}
