/*
 * When clicked, sets both banner margins to 0.3 through the `AdmobVNTIS` component found at
 * `Start`.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour {

	AdmobVNTIS admobVNTISScript;
	void Start () {
		admobVNTISScript = (AdmobVNTIS) GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	void OnMouseDown(){
		admobVNTISScript.setMargins(0.3f,0.3f);
	}
}
