/*
 * Runs a 3, 2, 1, GO countdown into the count text and keeps the player's car controller disabled
 * until it ends. It then enables the controller, sets the static start flag and sets timeScale to
 * 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class getready : MonoBehaviour {
	public static  bool start = false;
	private bool showCountdown;
	private string countdown = string.Empty;
	public Font font;
	public Transform player;
	public bool enable;
	public Text count;
	public RCCCarCamera cc;

	void Start () {
		StartCoroutine(GetReady());
	
	}
	
		void LateUpdate () {
			if (enable == false) {
			player = cc.playerCar;
			player.transform.GetComponent<RCCCarControllerV2> ().enabled = false;
			}
	
	}
	void Update () {
	
	}

	
	
	IEnumerator GetReady() 
	{
		showCountdown = true;
		countdown = "3";
		// Four waits of 1.5 seconds, so the car is released about 6 seconds after Start.
		yield return new WaitForSeconds (1.5f);
		countdown = "2";
		yield return new WaitForSeconds (1.5f);
		countdown = "1";
		yield return new WaitForSeconds (1.5f);
		countdown = "GO!";
		yield return new WaitForSeconds (1.5f);
		showCountdown = false;
		enable = true;
		count.enabled = false;
		start = true;
		// Uses the player set by LateUpdate during the wait, which is the camera's car.
		player.transform.GetComponent<RCCCarControllerV2> ().enabled = true;
		
		Time.timeScale = 1f;
		
		countdown = string.Empty;
	}
	
	void OnGUI()
	{
		
		if (showCountdown == true) {
			count.text = countdown;

		}
	}
}
