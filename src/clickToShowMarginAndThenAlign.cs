/*
 * When clicked, sets banner margins to 0.1 and 0.0, then applies one rule aligning it to the
 * parent's bottom. The count argument 1 matches the array length.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {

	AdmobVNTIS admobVNTISScript;
	void Start () {
		admobVNTISScript = (AdmobVNTIS) GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	void OnMouseDown(){
		admobVNTISScript.setMargins(0.1f,0.0f);
		admobVNTISScript.setRules(new AdmobVNTIS.Rules[]{
			AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM},1);
	}
}
