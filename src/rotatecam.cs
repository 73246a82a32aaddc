/*
 * Shows one car at a time from `cars` and keeps this object orbiting the shown car. Next and Prev
 * step through the cars, wrapping between index 9 and 0, so `cars` needs at least ten entries.
 * Each step sets LevelWallet.check and writes the same price, 1000 + 2000 × index, to the Price
 * label and to LevelWallet.price. The starting index comes from the "car" PlayerPrefs key, which
 * mainpage.SelectB and selectCar write.
 */
using UnityEngine;

using UnityEngine.UI;

public class rotatecam : MonoBehaviour {

	public GameObject[] cars;

	/// <summary>
	/// mainpage enables and disables this label.
	/// </summary>
	public Text Price;

	public Transform target;

	/// <summary>
	/// This is an index into `cars`; mainpage.SelectB reads it to save the selection.
	/// </summary>
	public int currentcar;

	public LevelWallet lW;
	// Use this for initialization
	void Start () {
		// All cars are hidden first, so only the saved one is active after Start.
		disableAll();
		// GetInt returns 0 for a missing key, so a first run shows cars[0].
		currentcar = PlayerPrefs.GetInt("car");
		cars[currentcar].SetActive(true);
		target = cars[currentcar].transform;
		Price.text = "1000";
	}
	
	// Update is called once per frame
	void Update () {
		// The camera orbits at 8 degrees per second around the world up axis through the target,
		// so one full turn takes 360 / 8 = 45 seconds whatever the frame rate.
		transform.RotateAround(target.position, Vector3.up, 8* Time.deltaTime);
	}

	void disableAll()
	{
		foreach(GameObject c in cars)
		{
			c.SetActive(false);
		}
	}

	public void Next()
	{
		// At the last index the wrap always lands on 0, so only case 0 of this switch can run.
		if(currentcar >= 9)
		{
			GetComponent<LevelWallet>().check = true;
			cars[currentcar].SetActive(false);
			currentcar = 0;
			cars[0].SetActive(true);
			target = cars[currentcar].transform;

			switch(currentcar)
			{
			case 0:
			Price.text = "1000";
				GetComponent<LevelWallet>().price = 1000;
			break;
			case 1:
				Price.text = "3000";
			GetComponent<LevelWallet>().price = 3000;
			break;
			case 2:
				Price.text = "5000";
			GetComponent<LevelWallet>().price = 5000;
			break;
			case 3:
				Price.text = "7000";
			GetComponent<LevelWallet>().price = 7000;
			break;
			case 4:
				Price.text = "9000";
			GetComponent<LevelWallet>().price = 9000;
			break;
			case 5:
				Price.text = "11000";
			GetComponent<LevelWallet>().price = 11000;
			break;
			case 6:
				Price.text = "13000";
			GetComponent<LevelWallet>().price = 13000;
			break;
			case 7:
				Price.text = "15000";
			GetComponent<LevelWallet>().price = 15000;
			break;
			case 8:
				Price.text = "17000";
			GetComponent<LevelWallet>().price = 17000;
			break;
			case 9:
				Price.text = "19000";
			GetComponent<LevelWallet>().price = 19000;
			break;
			}
		}
		else
		{
			GetComponent<LevelWallet>().check = true;
			cars[currentcar].SetActive(false);
			// For example, stepping from 3 to 4 sets price 9000, which is 1000 + 2000 × 4.
			currentcar = currentcar + 1;
			cars[currentcar].SetActive(true);
			target = cars[currentcar].transform;

			//Currency
			switch(currentcar)
			{
			case 0:
				Price.text = "1000";
				GetComponent<LevelWallet>().price = 1000;
				break;
			case 1:
				Price.text = "3000";
				GetComponent<LevelWallet>().price = 3000;
				break;
			case 2:
				Price.text = "5000";
				GetComponent<LevelWallet>().price = 5000;
				break;
			case 3:
				Price.text = "7000";
				GetComponent<LevelWallet>().price = 7000;
				break;
			case 4:
				Price.text = "9000";
				GetComponent<LevelWallet>().price = 9000;
				break;
			case 5:
				Price.text = "11000";
				GetComponent<LevelWallet>().price = 11000;
				break;
			case 6:
				Price.text = "13000";
				GetComponent<LevelWallet>().price = 13000;
				break;
			case 7:
				Price.text = "15000";
				GetComponent<LevelWallet>().price = 15000;
				break;
			case 8:
				Price.text = "17000";
				GetComponent<LevelWallet>().price = 17000;
				break;
			case 9:
				Price.text = "19000";
				GetComponent<LevelWallet>().price = 19000;
				break;
			}
		}
	}

	public void Prev()
	{
		// Wrapping from 0 goes to index 9, so only case 9 runs and the price becomes 19000.
		if(currentcar <= 0)
		{
			GetComponent<LevelWallet>().check = true;
			cars[currentcar].SetActive(false);
			currentcar = 9;
			cars[currentcar].SetActive(true);
			target = cars[currentcar].transform;

			switch(currentcar)
			{
			case 0:
				Price.text = "1000";
				GetComponent<LevelWallet>().price = 1000;
				break;
			case 1:
				Price.text = "3000";
				GetComponent<LevelWallet>().price = 3000;
				break;
			case 2:
				Price.text = "5000";
				GetComponent<LevelWallet>().price = 5000;
				break;
			case 3:
				Price.text = "7000";
				GetComponent<LevelWallet>().price = 7000;
				break;
			case 4:
				Price.text = "9000";
				GetComponent<LevelWallet>().price = 9000;
				break;
			case 5:
				Price.text = "11000";
				GetComponent<LevelWallet>().price = 11000;
				break;
			case 6:
				Price.text = "13000";
				GetComponent<LevelWallet>().price = 13000;
				break;
			case 7:
				Price.text = "15000";
				GetComponent<LevelWallet>().price = 15000;
				break;
			case 8:
				Price.text = "17000";
				GetComponent<LevelWallet>().price = 17000;
				break;
			case 9:
				Price.text = "19000";
				GetComponent<LevelWallet>().price = 19000;
				break;
			}
		}
		else
		{
			GetComponent<LevelWallet>().check = true;
			cars[currentcar].SetActive(false);
			// For example, stepping from 5 to 4 sets price 9000.
			currentcar = currentcar - 1;
			cars[currentcar].SetActive(true);
			target = cars[currentcar].transform;

			switch(currentcar)
			{
			case 0:
				Price.text = "1000";
				GetComponent<LevelWallet>().price = 1000;
				break;
			case 1:
				Price.text = "3000";
				GetComponent<LevelWallet>().price = 3000;
				break;
			case 2:
				Price.text = "5000";
				GetComponent<LevelWallet>().price = 5000;
				break;
			case 3:
				Price.text = "7000";
				GetComponent<LevelWallet>().price = 7000;
				break;
			case 4:
				Price.text = "9000";
				GetComponent<LevelWallet>().price = 9000;
				break;
			case 5:
				Price.text = "11000";
				GetComponent<LevelWallet>().price = 11000;
				break;
			case 6:
				Price.text = "13000";
				GetComponent<LevelWallet>().price = 13000;
				break;
			case 7:
				Price.text = "15000";
				GetComponent<LevelWallet>().price = 15000;
				break;
			case 8:
				Price.text = "17000";
				GetComponent<LevelWallet>().price = 17000;
				break;
			case 9:
				Price.text = "19000";
				GetComponent<LevelWallet>().price = 19000;
				break;
			}
		}
	}
}
