 /*
  * Ends a run for the car this sits on, either as a failure or as a completed lap, and shows the
  * matching result screen. Start hides every result element, LateUpdate keeps player pointed at
  * the camera's current car, and OnTriggerEnter on a "Lap" trigger chooses pass or Fail from the
  * CountDownTimer on this object. Both outcomes stop the car and set fail, so only the first of
  * them to run has any effect. pass also compares the run with a value saved per level in
  * PlayerPrefs, and may raise the "Unlocked" count and the "Moneys" total.
  */
 using UnityEngine;
using UnityEngine.UI;

public class LapManager : MonoBehaviour
{
	
	/// <summary>
	/// Completion screen elements, from here through BestTL; only pass enables them.
	/// </summary>
	public Image LevelCompleteBg;
	public GameObject Home;
	public GameObject restart;
	public Transform player;
	public Text time;
	public Text money;
	public Text besttime;
	public Image timeL;
	public Image MoneyL;
	public Image BestTL;
	/// <summary>
	/// Failure screen elements, enabled only by Fail.
	/// </summary>
	public Image LevelFail;
	public GameObject HomeF;
	public GameObject restartF;
	/// <summary>
	/// Set by Fail and by pass when either runs; while it is true, both return without doing
	/// anything.
	/// </summary>
	public bool fail;
	public RCCCarCamera cc;

	/// <summary>
	/// Hides both result screens, so nothing shows until pass or Fail enables its own set.
	/// </summary>
	void Start ()
	{
		LevelCompleteBg.enabled = false;
		Home.SetActive (false);
		restart.SetActive (false);
		time.enabled = false;
		money.enabled = false;
		besttime.enabled = false;
		timeL.enabled = false;
		MoneyL.enabled = false;
		BestTL.enabled = false;
		LevelFail.enabled = false;
		HomeF.SetActive (false);
		restartF.SetActive (false);

	}

	void LateUpdate ()
	{
		// Refreshed every frame so Fail and pass act on whichever car the camera currently
		// follows; before the first LateUpdate, player holds the value set in the Inspector.
		player = cc.playerCar;

	}

	void Update ()
	{
		
	}


	/// <summary>
	/// Shows only the failure elements; the completion screen and its labels stay hidden.
	/// </summary>
	public void Fail ()
	{
		if (!fail) {
			LevelFail.enabled = true;
			HomeF.SetActive (true);
			restartF.SetActive (true);
			// Huge brake torque on both rear wheel colliders, followed by disabling the
			// controller, is how the car is held; pass stops it the same way.
			player.GetComponent<RCCCarControllerV2> ().RearLeftWheelCollider.brakeTorque = 5000000000f;
			player.GetComponent<RCCCarControllerV2> ().RearRightWheelCollider.brakeTorque = 5000000000f;
			player.GetComponent<RCCCarControllerV2> ().enabled = false;
			fail = true;
		}
	}


	public void pass ()
	{
		// Uses the same guard as Fail, so a lap finish after a failure, or a second lap trigger,
		// changes nothing.
		if (!fail) {
			player.GetComponent<RCCCarControllerV2> ().RearLeftWheelCollider.brakeTorque = 5000000000f;
			player.GetComponent<RCCCarControllerV2> ().RearRightWheelCollider.brakeTorque = 5000000000f;
			player.GetComponent<RCCCarControllerV2> ().enabled = false;
			LevelCompleteBg.enabled = true;
			Home.SetActive (true);
			restart.SetActive (true);
			time.enabled = true;
			// The shown time is the text from the player's CountDownTimer, while the values
			// compared and saved below are roundedTimer from the CountDownTimer on this same
			// GameObject.
			time.text = player.GetComponent<CountDownTimer> ().current;
			money.enabled = true;
			// The displayed amount is fixed text; the stored "Moneys" total grows by 2000 only in
			// the branches that write a new best value.
			money.text = "10000";
		
			// n picks the branch and builds the key, so n = 3 reads "besttime3";
			// PlayerPrefs.GetInt returns 0 for a missing key, which the code treats as no earlier
			// finish. An n outside 1 to 10 matches no case, so no best value is shown or saved,
			// but the labels after the switch still appear.
			int n = PlayerPrefs.GetInt ("selLevel");
			int best = PlayerPrefs.GetInt ("besttime" + n);
			switch (n) {
			case 1:
				// First finish on this level: the current run is shown and stored as the best, the
				// threshold check may add one to "Unlocked", and "Moneys" gains 2000.
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					// A value above 150 increments "Unlocked" by one. A later finish raises it only
					// when the stored best was not yet above 150, so each level unlocks once.
					if (b > 150) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						print ("Unlocked afteer Level" + k);
						PlayerPrefs.SetInt ("Unlocked", k);
					}
			
					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					// A later finish replaces the stored value when the new roundedTimer is equal
					// or larger; a smaller one keeps the stored value and shows it instead.
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;

						if (b > 150 && best <= 150) {
							
							int j = PlayerPrefs.GetInt ("Unlocked");
							print (j);
							j++;
							PlayerPrefs.SetInt ("Unlocked", j);
						}



						// Written only after the comparison and the unlock check, both of which
						// read best as it was before this run.
						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
					
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						// Formats the stored whole seconds as mm:ss; best / 60 is integer division
						// done before the float conversion, so best = 135 gives minutes 2, seconds
						// 15 and the text "02:15".
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
					}
				}
				break;
			// Cases 2 to 10 take the same steps with their own threshold, and in the
			// smaller-result branch they also write the unchanged stored value back.
			case 2:
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (b > 120) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						PlayerPrefs.SetInt ("Unlocked", k);
					}


					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					// Example with threshold 120: a first finish of 130 stores 130 and unlocks; a
					// later 140 replaces it and pays 2000 but does not unlock, as 130 is already
					// above 120; a later 100 keeps 130 and shows "02:10".
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;
						if (b > 120 && best <= 120) {
							
							int k = PlayerPrefs.GetInt ("Unlocked");
							k++;
							PlayerPrefs.SetInt ("Unlocked", k);
						}



						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
						
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
						PlayerPrefs.SetInt ("besttime" + n, best);
					}
					}
				break;
			case 3:
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (b > 100) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						PlayerPrefs.SetInt ("Unlocked", k);
					}


					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;
						if (b > 100 && best <= 100) {
							
							int k = PlayerPrefs.GetInt ("Unlocked");
							k++;
							PlayerPrefs.SetInt ("Unlocked", k);
						}




						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
						
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
						PlayerPrefs.SetInt ("besttime" + n, best);
					}
				}
				break;
			// Thresholds are not ordered by level: 150, 120, 100, 140, 100, 130, 30, 35, 30 and 25
			// for levels 1 to 10.
			case 4:
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (b > 140) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						PlayerPrefs.SetInt ("Unlocked", k);
					}



					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;
						if (b > 140 && best <= 140) {
							
							int k = PlayerPrefs.GetInt ("Unlocked");
							k++;
							PlayerPrefs.SetInt ("Unlocked", k);
						}





						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
						
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
						PlayerPrefs.SetInt ("besttime" + n, best);
					}
				}
				break;
			case 5:
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (b > 100) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						PlayerPrefs.SetInt ("Unlocked", k);
					}



					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;
						if (b > 100 && best <= 100) {
							
							int k = PlayerPrefs.GetInt ("Unlocked");
							k++;
							PlayerPrefs.SetInt ("Unlocked", k);
						}




						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
						
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
						PlayerPrefs.SetInt ("besttime" + n, best);
					}
				}

				break;
			case 6:
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (b > 130) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						PlayerPrefs.SetInt ("Unlocked", k);
					}



					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;
						if (b > 130 && best <= 130) {
							
							int k = PlayerPrefs.GetInt ("Unlocked");
							k++;
							PlayerPrefs.SetInt ("Unlocked", k);
						}





						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
						
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
						PlayerPrefs.SetInt ("besttime" + n, best);
					}
				}
				break;
			case 7:
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (b > 30) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						PlayerPrefs.SetInt ("Unlocked", k);
					}




					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;
						if (b > 30 && best <= 30) {
							
							int k = PlayerPrefs.GetInt ("Unlocked");
							k++;
							PlayerPrefs.SetInt ("Unlocked", k);
						}




						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
						
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
						PlayerPrefs.SetInt ("besttime" + n, best);
					}
				}
				break;
			case 8:
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (b > 35) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						PlayerPrefs.SetInt ("Unlocked", k);
					}


					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;
						if (b > 35 && best <= 35) {
							
							int k = PlayerPrefs.GetInt ("Unlocked");
							k++;
							PlayerPrefs.SetInt ("Unlocked", k);
						}




						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
						
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
						PlayerPrefs.SetInt ("besttime" + n, best);
					}
				}
				break;
			case 9:
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (b > 30) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						PlayerPrefs.SetInt ("Unlocked", k);
					}


					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;
						if (b > 30 && best <= 30) {
							
							int k = PlayerPrefs.GetInt ("Unlocked");
							k++;
							PlayerPrefs.SetInt ("Unlocked", k);
						}



						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
						
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
						PlayerPrefs.SetInt ("besttime" + n, best);
					}
				}
				break;
			case 10:
				if (best == 0) {
					besttime.enabled = true;
					besttime.text = player.GetComponent<CountDownTimer> ().current;
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (b > 25) {
						
						int k = PlayerPrefs.GetInt ("Unlocked");
						k++;
						PlayerPrefs.SetInt ("Unlocked", k);
					}

					// When reached through OnTriggerEnter, b is never 0 here, because a zero
					// roundedTimer routes to Fail; a stored 0 would make the next finish count as
					// a first finish again.
					PlayerPrefs.SetInt ("besttime" + n, b);
					int Money = PlayerPrefs.GetInt ("Moneys");
					Money = Money + 2000;
					
					PlayerPrefs.SetInt ("Moneys", Money);
				} else {
					int b = GetComponent<CountDownTimer> ().roundedTimer;
					if (best <= b) {
						besttime.enabled = true;
						besttime.text = player.GetComponent<CountDownTimer> ().current;
						if (b > 25 && best <= 25) {
							
							int k = PlayerPrefs.GetInt ("Unlocked");
							k++;
							PlayerPrefs.SetInt ("Unlocked", k);
						}
						PlayerPrefs.SetInt ("besttime" + n, b);
						int Money = PlayerPrefs.GetInt ("Moneys");
						Money = Money + 2000;
						
						PlayerPrefs.SetInt ("Moneys", Money);
					} else {
						besttime.enabled = true;
						float seconds = best % 60;
						float minutes = best / 60;
						string timer = string.Format ("{0:00}:{1:00}", minutes, seconds);
						besttime.text = timer;
						PlayerPrefs.SetInt ("besttime" + n, best);
					}
				}

				break;
			}

		// Runs for every level value, including one no case matched; setting fail here makes later
		// calls to pass or Fail do nothing.
		timeL.enabled = true;
		MoneyL.enabled = true;
		BestTL.enabled = true;
		fail = true;
		}
			
	}

	void OnTriggerEnter (Collider other)
	{
		
		// Only a collider tagged "Lap" ends the run; a roundedTimer of 0 at that moment means
		// Fail, and any other value means pass.
		if (other.gameObject.tag == "Lap") {
			int b = GetComponent<CountDownTimer> ().roundedTimer;
			if (b != 0) {
				pass ();
			} else {
				Fail ();
			}
		}


	}
}
