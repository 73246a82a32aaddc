/*
 * Sets up the race mode from the "CorL" preference and refreshes the speed and time texts each
 * frame for the camera's current car.
 */
using UnityEngine;
using UnityEngine.UI;
public class gamemanager : MonoBehaviour {
	public int i;
	public Transform player;
	public RCCCarCamera cc;
	public Text speed;
	public Text drift;
	public Text time;
	public int speedT;
	public Image nextCheckpoint;
	public Text Distance;

	// Use this for initialization
	void Start () {
		player = cc.playerCar;
		// A value of 1 enables only LapManager; 2 enables only CheckpointManagement and its
		// distance UI. Any other value leaves both components as they are.
		i = PlayerPrefs.GetInt ("CorL");

		if (i == 1) {
			player.GetComponent<CheckpointManagement> ().enabled = false;
			nextCheckpoint.enabled = false;
			Distance.enabled = false;
			player.GetComponent<LapManager> ().enabled=true;
		}
		if (i == 2) {
			player.GetComponent<LapManager> ().enabled = false;
			nextCheckpoint.enabled = true;
			Distance.enabled = true;
			player.GetComponent<CheckpointManagement> ().enabled=true;

		}
	}

	// Update is called once per frame
	void Update () {
		player = cc.playerCar;
		speedF ();
		timeF ();
	}

	void speedF(){
		
		speedT = (int)player.GetComponent<RCCCarControllerV2> ().speed;
		speed.text = speedT.ToString ();
	
	}
	void timeF(){
		// Once the text reads "00:00", Fail is called on every frame. Only the first call has an
		// effect, because Fail checks its flag.
		if (player.GetComponent<CountDownTimer> ().current == "00:00") {
			player.GetComponent<LapManager> ().Fail ();
			time.enabled = false;
		} else {
			time.text = player.GetComponent<CountDownTimer> ().current.ToString ();
		}
	}
}
