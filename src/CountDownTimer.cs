/*
 * Lowers `timeLeft` by frame time and formats the rounded-up seconds as mm:ss. For example, 61.2
 * rounds up to 62, which gives 1 minute and 2 seconds, or "01:02".
 */
using UnityEngine;

public class CountDownTimer : MonoBehaviour {

	
	public float timeLeft = 60.0f;
	public string current;
	public int roundedTimer;

	void Start () {


	}

	void Update () {

		this.timeLeft -= Time.deltaTime;
		this.roundedTimer = Mathf.CeilToInt (this.timeLeft);
		float seconds = roundedTimer % 60;
		float minutes = roundedTimer / 60;

		current = string.Format ("{0:00}:{1:00}",minutes,seconds);
	}


}
