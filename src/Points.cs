/*
 * Shows the pending drift count while drifting. After more than 3 seconds without drifting, it
 * adds that count into the running total shown in pointsT.
 */
using UnityEngine;
using UnityEngine.UI;

public class Points : MonoBehaviour {

	public Text pointsT;
	public RCCWheelCollider rW;
	public float leftTime;
	public int drift;

	// Use this for initialization
	void Start () {

		rW.tempPoint.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if (rW.drifting) {
			rW.tempPoint.enabled = true;
			rW.tempPoint.text = rW.tmpincr.ToString ();
			leftTime = 0;
			
		} else {
			leftTime += Time.deltaTime;
			rW.tempPoint.GetComponent<Animator> ().SetBool ("BlinkEnable", false);
			// Until then the pending count stays unbanked, and drifting again resets the wait;
			// once past 3 seconds, the count adds 0 on each later frame.
			if (leftTime > 3f) {
				rW.tempPoint.GetComponent<Animator> ().SetBool ("MoveEnable", true);
				rW.driftPoint = rW.driftPoint + rW.tmpincr;
				rW.tmpincr = 0;
				pointsT.text = rW.driftPoint.ToString ();
			}
		}
	}
}
