/*
 * When clicked, shows an interstitial through the `AdmobVNTIS_Interstitial` component on
 * `AdmobVNTISInterstitialObject`.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {

	AdmobVNTIS_Interstitial admobVNTISScript;
	void Start () {
		admobVNTISScript = (AdmobVNTIS_Interstitial) GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	}

	void OnMouseDown(){
		admobVNTISScript.showInterstitial();
	}
}
