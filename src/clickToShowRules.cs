using UnityEngine;

/// <summary>
/// When clicked, applies two layout rules, left-aligned and vertically centred, to the banner. The
/// count argument 2 matches the array length.
/// </summary>
public class clickToShowRules : MonoBehaviour {

	AdmobVNTIS admobVNTISScript;
	void Start () {
		admobVNTISScript = (AdmobVNTIS) GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	void OnMouseDown(){
		admobVNTISScript.setRules(new AdmobVNTIS.Rules[]{
			AdmobVNTIS.Rules.ALIGN_PARENT_LEFT,
			AdmobVNTIS.Rules.CENTER_VERTICAL },2);
	}
}
