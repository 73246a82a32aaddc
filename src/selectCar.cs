/*
 * When the left mouse button is released, a ray of up to 100 units is cast from the main camera
 * through the cursor. Hitting a collider named car1, car2 or car3 saves 1, 2 or 3 under "car" and
 * then loads the "Demo" scene.
 */
using UnityEngine;

public class selectCar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetMouseButtonUp is true only on the frame of release, so each click casts one ray.
		if(Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				if(hit.collider.name == "car1")
				{
					SelectedCharacter1();
				}

				if(hit.collider.name == "car2")
				{
					SelectedCharacter2();
				}

				if(hit.collider.name == "car3")
				{
					SelectedCharacter3();
				}
			}
			
		}
	}
	
	void SelectedCharacter1()
	{
		PlayerPrefs.SetInt("car", 1);
		// LoadLevel runs after SetInt, so the new scene can read the saved choice.
		Application.LoadLevel("Demo");
	}
	
	void SelectedCharacter2()
	{
		PlayerPrefs.SetInt("car", 2);
		Application.LoadLevel("Demo");
	}
	
	void SelectedCharacter3()
	{
		PlayerPrefs.SetInt("car", 3);
		Application.LoadLevel("Demo");
	}
}
