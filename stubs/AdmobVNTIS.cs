// Stand-in for the ad plug-in: no network and no ads; it keeps and prints what it was asked.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour {
	public enum Rules { ALIGN_PARENT_LEFT, CENTER_VERTICAL, ALIGN_PARENT_BOTTOM }

	public bool bannerShown;
	public float marginX, marginY;
	public Rules[] rules;

	public void showBanner () {
		bannerShown = true;
		print ("ad: banner shown");
	}

	public void hideBanner () {
		bannerShown = false;
		print ("ad: banner hidden");
	}

	public void setMargins (float x, float y) {
		marginX = x;
		marginY = y;
		print ("ad: margins " + x + " " + y);
	}

	public void setRules (Rules[] rules, int count) {
		this.rules = rules;
		print ("ad: rules " + string.Join (", ", rules, 0, count));
	}
}

public class AdmobVNTIS_Interstitial : MonoBehaviour {
	public bool shown;

	public void showInterstitial () {
		shown = true;
		print ("ad: interstitial shown");
	}
}
