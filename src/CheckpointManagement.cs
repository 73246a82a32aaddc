/*
 * Sits on the car and keeps only one checkpoint visible at a time. Entering a trigger tagged
 * "CheckPoint" advances to the next one and adds 20 seconds to the shared `CountDownTimer`. At the
 * last checkpoint it instead clamps the rear brakes and disables the car controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckpointManagement : MonoBehaviour {


	public GameObject[] Checkpoints;
	public int currentCheck;
	public Text CurrentCheck;
	public CountDownTimer cT;



	void Start () {
		disableAll ();
		currentCheck = 0;
		// Needs at least one checkpoint assigned, or indexing fails.
		Checkpoints [currentCheck].SetActive (true);
	}

	void Update () {

	}

	void disableAll(){
		foreach (GameObject c in Checkpoints) {
			c.SetActive (false);
		}

	}

	void Enabler(){
		if (currentCheck < Checkpoints.Length - 1) {
			Checkpoints[currentCheck].SetActive(false);
			currentCheck = currentCheck + 1;
			cT.timeLeft = cT.timeLeft + 20f;
			Checkpoints[currentCheck].gameObject.SetActive(true);
		} else {
			Checkpoints[currentCheck].SetActive(false);
			gameObject.GetComponent<RCCCarControllerV2>().RearLeftWheelCollider.brakeTorque = 500000;
			gameObject.GetComponent<RCCCarControllerV2>().RearRightWheelCollider.brakeTorque = 500000;
			gameObject.GetComponent<RCCCarControllerV2>().enabled = false;
			// The last checkpoint is turned back on right after being turned off, so it stays
			// visible.
			Checkpoints[currentCheck].gameObject.SetActive(true);
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "CheckPoint") 
		{
			Enabler();
		}
	}
}
