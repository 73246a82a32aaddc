/*
 * Pauses the game and shows a panel for picking one of three steering modes, then applies the pick
 * to the player's car and unpauses. `count` holds the pick and is shared by every method here. The
 * three pick methods highlight one mode and show the other two as unselected objects. `control`
 * opens the panel with the current pick highlighted. `doneB` writes the pick into the
 * `RCCCarControllerV2` on `cC.playerCar` and then calls `Resume`, which restarts time and hides
 * the whole panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarControlScript : MonoBehaviour {

	public Image ControlBg;
	public GameObject steerWheel;
	public GameObject UnselsteerWheel;
	public GameObject tilt;
	public GameObject Unseltilt;
	public GameObject defaul;
	public GameObject Unseldefaul;
	public GameObject done;
	public RCCCarCamera cC;
	/// <summary>
	/// 0 means default, 1 tilt and 2 steering wheel; `control` and `doneB` treat any value other
	/// than 0 or 1 like 2.
	/// </summary>
	public int count;

	void Start () {
		this.steerWheel.SetActive (false);
		this.tilt.SetActive (false);
		this.defaul.SetActive (false);
		this.Unseltilt.SetActive (false);
		this.Unseldefaul.SetActive (false);
		this.UnselsteerWheel.SetActive (false);
		this.ControlBg.enabled = false;
		this.done.SetActive (false);
	}

	void Update () {
		// Set every frame so the device screen does not dim during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void control(){
		// Freezes time-scaled gameplay while the panel is open; frame-driven UI still responds.
		Time.timeScale = 0f;
		this.ControlBg.enabled = true;

		// Reopening the panel shows the last confirmed or clicked mode, so a pick made without
		// pressing done is still shown.
		if (count == 0) {
			this.steerWheel.SetActive(false);
			this.tilt.SetActive(false);
			this.defaul.SetActive (true);
			this.Unseltilt.SetActive (true);
			this.Unseldefaul.SetActive (false);
			this.UnselsteerWheel.SetActive (true);
		}
		else if (count == 1) {
			this.steerWheel.SetActive(false);
			this.tilt.SetActive(true);
			this.defaul.SetActive (false);
			this.Unseltilt.SetActive (false);
			this.Unseldefaul.SetActive (true);
			this.UnselsteerWheel.SetActive (true);
		} 
		else {
			this.steerWheel.SetActive(true);
			this.tilt.SetActive(false);
			this.defaul.SetActive (false);
			this.Unseltilt.SetActive (true);
			this.Unseldefaul.SetActive (true);
			this.UnselsteerWheel.SetActive (false);
		}

		this.done.SetActive (true);
	}

	public void tilts(){
		count = 1;
		this.steerWheel.SetActive(false);
		this.tilt.SetActive(true);
		this.defaul.SetActive (false);
		this.Unseltilt.SetActive (false);
		this.Unseldefaul.SetActive (true);
		this.UnselsteerWheel.SetActive (true);
	}

	public void def(){
		count = 0;
		this.steerWheel.SetActive(false);
		this.tilt.SetActive(false);
		this.defaul.SetActive (true);
		this.Unseltilt.SetActive (true);
		this.Unseldefaul.SetActive (false);
		this.UnselsteerWheel.SetActive (true);
	}

	public void steerW(){
		count = 2;
		this.steerWheel.SetActive(true);
		this.tilt.SetActive(false);
		this.defaul.SetActive (false);
		this.Unseltilt.SetActive (true);
		this.Unseldefaul.SetActive (true);
		this.UnselsteerWheel.SetActive (false);
	}

	public void doneB(){
		if (this.count == 0) {
			// Default mode turns off both accelerometer and steering-wheel input, leaving the
			// controller's other input.
			this.cC.playerCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			this.cC.playerCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
		} else if (this.count == 1) {
			this.cC.playerCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			this.cC.playerCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;

		} else {
			this.cC.playerCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			this.cC.playerCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
		}
			// Runs after the flags are set, so gameplay resumes with the new mode.
			Resume ();

	}

	public void Resume(){
		Time.timeScale = 1;
		this.steerWheel.SetActive(false);
		this.tilt.SetActive(false);
		this.defaul.SetActive (false);
		this.Unseltilt.SetActive (false);
		this.Unseldefaul.SetActive (false);
		this.UnselsteerWheel.SetActive (false);
		this.ControlBg.enabled = false;
		this.done.SetActive (false);
	}
}
