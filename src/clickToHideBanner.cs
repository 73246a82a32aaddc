/*
 * When this object's collider is clicked, hides the banner through the `AdmobVNTIS` component on
 * `AdmobVNTISObject`.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour {
	
	
	AdmobVNTIS admobVNTISScript;
	void Start () {
		admobVNTISScript = (AdmobVNTIS) GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown(){
		admobVNTISScript.hideBanner();
	}
}
