/*
 * When clicked, shows the banner and writes 30% of the screen width and height into this object's
 * `GUIText`.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {

	AdmobVNTIS admobVNTISScript;
	void Start () {
		admobVNTISScript = (AdmobVNTIS) GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	void OnMouseDown(){
		admobVNTISScript.showBanner();
		GetComponent<GUIText>().text = ""+(0.30*Screen.width)+" "+(0.30*Screen.height);
	}
}
