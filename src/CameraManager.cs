/*
 * Switches between two camera objects: Start hides cam, and each camB call shows one of cam and
 * cam2 and hides the other, alternating on every call.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {
	public GameObject cam;
	public GameObject cam2;
	public int currentcam;
	public bool a;

	void Start () {
		cam.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void camB(){
		if (a==false) {
			cam.SetActive (true);
			a = true;
			
			cam2.SetActive (false);
		} else {
			cam.SetActive (false);
			a=false;
			cam2.SetActive (true);
		}
	}
}
