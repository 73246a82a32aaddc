/*
 * Switches the menu between its main and garage states by setting the "levels", "main" and
 * "garage" Animator bools on AnimatorObj, and shows or hides the price and back button to match.
 * It calls rotatecam and LevelWallet through GetComponent, so both must sit on the same GameObject
 * as this script. SelectB saves the car index that rotatecam is showing, and rotatecam.Start reads
 * it back.
 */
using UnityEngine;

public class mainpage : MonoBehaviour {

	public GameObject AnimatorObj;
	public rotatecam nB;
	public GameObject backB;
	public GameObject Price;
	public GameObject orthocam;
	public GameObject other;

	/// <summary>
	/// While false, the next back call also hides LevelWallet's orthocam and Levelplay and shows
	/// other. garageB sets it true and back sets it false.
	/// </summary>
	public bool backE = true;

	// Use this for initialization
	void Start () {
		GetComponent<rotatecam>().Price.enabled = false;
		backB.SetActive(false);
		Price.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void garageB()
	{
			Price.SetActive(true);
			backB.SetActive(true);
			// Sets LevelWallet's check and flag whenever the garage opens.
			GetComponent<LevelWallet>().check = true;
			GetComponent<LevelWallet>().flag = false;
			GetComponent<rotatecam>().Price.enabled = true;
		AnimatorObj.GetComponent<Animator>().SetBool("levels", false);
		AnimatorObj.GetComponent<Animator>().SetBool("main", false);
		AnimatorObj.GetComponent<Animator>().SetBool("garage", true);
		backE = true;
	}

	public void back()
	{
		// This branch is skipped right after garageB and runs on a second back in a row.
		if(!backE)
		{
			backE = true;
			GetComponent<LevelWallet>().orthocam.SetActive(false);
			GetComponent<LevelWallet>().other.SetActive(true);
			GetComponent<LevelWallet>().Levelplay.SetActive(false);
		}
		Price.SetActive(false);
		backB.SetActive(false);
		GetComponent<rotatecam>().Price.enabled = false;
		AnimatorObj.GetComponent<Animator>().SetBool("levels", false);
		AnimatorObj.GetComponent<Animator>().SetBool("garage", false);
		AnimatorObj.GetComponent<Animator>().SetBool("main", true);
		backE = false;
	}

	public void SelectB()
	{
		Price.SetActive(false);
		backB.SetActive(false);
		GetComponent<rotatecam>().Price.enabled = false;
		AnimatorObj.GetComponent<Animator>().SetBool("garage", false);
		AnimatorObj.GetComponent<Animator>().SetBool("main", true);
		// Stores the index of the car currently shown, not a car name.
		PlayerPrefs.SetInt("car" , nB.currentcar);
	}
}
