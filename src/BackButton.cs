using UnityEngine;

public class BackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void BackB(){
		// Loads the scene by name, which must be in the build settings.
		Application.LoadLevel ("Mainpage");
	}

}
