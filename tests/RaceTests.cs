/*
 * Drives the race scene frame by frame through Engine.Frame and checks the countdown, the timer,
 * the HUD, lap results, checkpoints, the distance readout, wrong-way warnings and drift points.
 * Scenes.Race builds a race whose player car carries the components under test, and PlayerPrefs
 * keys such as selLevel, CorL, Unlocked, besttimeN and Moneys set up each case and hold its
 * outcome. The helpers simulate trigger hits by sending OnTriggerEnter straight to the car. Finish
 * skips the countdown, so the record and unlock tests check only what a lap finish writes.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Fresh {

	static Transform Car (gamemanager game) {
		return game.cc.playerCar;
	}

	/// <summary>
	/// Simulates the car entering the named scene object's trigger by handing that object's
	/// Collider to the car's OnTriggerEnter handlers.
	/// </summary>
	static void Trigger (Transform car, string name) {
		car.gameObject.SendMessage ("OnTriggerEnter", GameObject.Find (name).GetComponent<Collider> ());
	}

	/// <summary>
	/// Steps half-second frames until the static getready.start flag turns on, so the car is past
	/// the countdown when the caller continues.
	/// </summary>
	static void Go (gamemanager game) {
		while (!getready.start) Engine.Frame (0.5f);
	}

	// A lap finished on the given level with the given time left.
	static LapManager Finish (int level, float timeLeft) {
		// selLevel is set before Scenes.Race runs, so the race is built for this level.
		PlayerPrefs.SetInt ("selLevel", level);
		Transform car = Car (Scenes.Race ());
		// A zero-length frame runs the car's components once without draining the timer before
		// timeLeft is overwritten.
		Engine.Frame (0);
		car.GetComponent<CountDownTimer> ().timeLeft = timeLeft;
		// The timer ticks and the car crosses the line before the HUD checks the time.
		car.gameObject.SendMessage ("Update");
		Trigger (car, "LapTrigger");
		return car.GetComponent<LapManager> ();
	}

	[Fact]
	public void CountdownHoldsTheCarForSixSeconds () {
		gamemanager game = Scenes.Race ();
		getready ready = game.GetComponent<getready> ();
		RCCCarControllerV2 controller = Car (game).GetComponent<RCCCarControllerV2> ();
		string shown = "";
		// Twelve half-second frames make six seconds, and sampling frames 1, 4, 7 and 10 (0.5, 2,
		// 3.5 and 5 seconds) should catch each countdown word once.
		for (int frame = 1; frame <= 12; frame++) {
			Engine.Frame (0.5f);
			if (frame % 3 == 1) shown += ready.count.text + " ";
			Assert.False (controller.enabled);
		}
		Assert.Equal ("3 2 1 GO! ", shown);
		Assert.False (getready.start);
		// The thirteenth frame, at 6.5 seconds, is the first that releases the car.
		Engine.Frame (0.5f);
		Assert.True (controller.enabled && getready.start);
		Assert.False (ready.count.enabled);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void TimerFallsByScaledTime () {
		CountDownTimer timer = Scenes.Add<CountDownTimer> ("Timer");
		Time.timeScale = 0.5f;
		// A 2-second frame at time scale 0.5 takes off 1 second, so 59 means the timer started
		// from 60.
		Engine.Frame (2f);
		Assert.Equal (59f, timer.timeLeft);
		Assert.Equal ("00:59", timer.current);
	}

	[Theory]
	[InlineData (60f, "01:00")]
	[InlineData (59.2f, "01:00")]
	[InlineData (58.9f, "00:59")]
	[InlineData (0f, "00:00")]
	public void TimerRoundsUp (float left, string current) {
		CountDownTimer timer = Scenes.Add<CountDownTimer> ("Timer");
		timer.timeLeft = left;
		Engine.Frame (0);
		Assert.Equal (current, timer.current);
	}

	[Fact]
	public void HudShowsSpeedAndTimeAndFailsAtZero () {
		gamemanager game = Scenes.Race ();
		Transform car = Car (game);
		car.GetComponent<RCCCarControllerV2> ().speed = 87.9f;
		Engine.Frame (0.5f);
		// Speed is cut, not rounded: 87.9 shows as 87.
		Assert.Equal ("87", game.speed.text);
		Assert.Equal ("03:00", game.time.text);
		car.GetComponent<CountDownTimer> ().timeLeft = 1f;
		// The first half-second frame leaves 0.5 seconds, so the time is still shown; the second
		// reaches zero, hides it and shows the fail screen.
		Engine.Frame (0.5f);
		Assert.True (game.time.enabled);
		Engine.Frame (0.5f);
		Assert.False (game.time.enabled);
		Assert.True (car.GetComponent<LapManager> ().LevelFail.enabled);
	}

	[Theory]
	[InlineData (0, true, true)]
	[InlineData (1, false, true)]
	[InlineData (2, true, false)]
	public void RaceModeFollowsCorL (int mode, bool checkpoints, bool laps) {
		PlayerPrefs.SetInt ("CorL", mode);
		gamemanager game = Scenes.Race ();
		Engine.Frame (0.5f);
		Assert.Equal (checkpoints, Car (game).GetComponent<CheckpointManagement> ().enabled);
		Assert.Equal (checkpoints, game.nextCheckpoint.enabled);
		Assert.Equal (checkpoints, game.Distance.enabled);
		Assert.Equal (laps, Car (game).GetComponent<LapManager> ().enabled);
	}

	[Fact]
	public void LapFinishShowsResultsAndRecordsTheLevel () {
		PlayerPrefs.SetInt ("selLevel", 1);
		PlayerPrefs.SetInt ("Unlocked", 2);
		gamemanager game = Scenes.Race ();
		Transform car = Car (game);
		Go (game);
		car.GetComponent<CountDownTimer> ().timeLeft = 151.5f;
		// One half-second frame takes 151.5 down to 151, which is 2 minutes 31 seconds and becomes
		// the stored best for level 1.
		Engine.Frame (0.5f);
		Trigger (car, "LapTrigger");
		LapManager lap = car.GetComponent<LapManager> ();
		RCCCarControllerV2 controller = car.GetComponent<RCCCarControllerV2> ();
		Assert.False (controller.enabled);
		Assert.Equal (5000000000f, controller.RearLeftWheelCollider.brakeTorque);
		Assert.Equal (5000000000f, controller.RearRightWheelCollider.brakeTorque);
		Assert.True (lap.LevelCompleteBg.enabled && lap.Home.activeSelf && lap.besttime.enabled);
		Assert.Equal ("02:31", lap.time.text);
		Assert.Equal ("10000", lap.money.text);
		Assert.Equal ("02:31", lap.besttime.text);
		Assert.Equal (151, PlayerPrefs.GetInt ("besttime1"));
		// Moneys grows by 2000 for a new record, while the money text reads 10000.
		Assert.Equal (2000, PlayerPrefs.GetInt ("Moneys"));
		// Finishing level 1 raises Unlocked from 2 to 3.
		Assert.Equal (3, PlayerPrefs.GetInt ("Unlocked"));
	}

	[Fact]
	public void EqualOrBetterRunIsANewRecord () {
		PlayerPrefs.SetInt ("besttime2", 100);
		// More time left is better, and an equal time still counts as a new record.
		Assert.Equal ("01:40", Finish (2, 100).besttime.text);
		Assert.Equal (100, PlayerPrefs.GetInt ("besttime2"));
		Finish (2, 110);
		Assert.Equal (110, PlayerPrefs.GetInt ("besttime2"));
		// Two records at 2000 each give 4000.
		Assert.Equal (4000, PlayerPrefs.GetInt ("Moneys"));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void WorseRunShowsTheStoredBest (int level) {
		PlayerPrefs.SetInt ("besttime" + level, 125);
		LapManager lap = Finish (level, 100);
		// A run with less time left than the stored 125 seconds shows the stored best, 02:05, and
		// earns nothing.
		Assert.Equal ("02:05", lap.besttime.text);
		Assert.Equal (125, PlayerPrefs.GetInt ("besttime" + level));
		Assert.Equal (0, PlayerPrefs.GetInt ("Moneys"));
	}

	[Theory]
	[InlineData (1, 150)]
	[InlineData (2, 120)]
	[InlineData (3, 100)]
	[InlineData (4, 140)]
	[InlineData (5, 100)]
	[InlineData (6, 130)]
	[InlineData (7, 30)]
	[InlineData (8, 35)]
	[InlineData (9, 30)]
	[InlineData (10, 25)]
	public void UnlockNeedsMoreThanTheLevelThreshold (int level, int threshold) {
		Finish (level, threshold);
		Assert.Equal (threshold, PlayerPrefs.GetInt ("besttime" + level));
		Assert.Equal (0, PlayerPrefs.GetInt ("Unlocked"));
		Finish (level, threshold + 1);
		Assert.Equal (threshold + 1, PlayerPrefs.GetInt ("besttime" + level));
		Assert.Equal (1, PlayerPrefs.GetInt ("Unlocked"));
		// The two record runs so far earned 2000 each.
		Assert.Equal (4000, PlayerPrefs.GetInt ("Moneys"));
		Finish (level, threshold + 2);
		// A third, better run on the same level leaves Unlocked at 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("Unlocked"));
	}

	[Fact]
	public void LevelOutsideTheRangeRecordsNothing () {
		// Level 11 is outside the 1 to 10 range, so the complete screen still shows but no best,
		// money or unlock is written.
		LapManager lap = Finish (11, 170);
		Assert.True (lap.LevelCompleteBg.enabled);
		Assert.Equal (0, PlayerPrefs.GetInt ("besttime11"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Moneys"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Unlocked"));
	}

	[Fact]
	public void FinishAfterTheTimeRanOutFails () {
		LapManager lap = Finish (1, 0);
		Assert.True (lap.LevelFail.enabled && lap.HomeF.activeSelf);
		Assert.False (lap.LevelCompleteBg.enabled);
		Assert.Equal (5000000000f, lap.GetComponent<RCCCarControllerV2> ().RearLeftWheelCollider.brakeTorque);
		Assert.Equal (0, PlayerPrefs.GetInt ("besttime1"));
		// Once the fail screen is up, pass does not show the complete screen; after a finish, Fail
		// does not show the fail screen, so the first outcome holds.
		lap.pass ();
		Assert.False (lap.LevelCompleteBg.enabled);
		Assert.Equal (0, PlayerPrefs.GetInt ("Moneys"));

		lap = Finish (1, 90);
		lap.Fail ();
		Assert.False (lap.LevelFail.enabled);
	}

	[Fact]
	public void CheckpointsOpenOneByOneAndTheLastStopsTheCar () {
		PlayerPrefs.SetInt ("CorL", 2);
		gamemanager game = Scenes.Race ();
		Transform car = Car (game);
		Go (game);
		CheckpointManagement checks = car.GetComponent<CheckpointManagement> ();
		CountDownTimer timer = car.GetComponent<CountDownTimer> ();
		// Only the first of the four checkpoints is active at the start, and each hit hands
		// activity on to the next.
		Assert.Equal (new[] { true, false, false, false }, System.Array.ConvertAll (checks.Checkpoints, c => c.activeSelf));
		float left = timer.timeLeft;
		Trigger (car, "CheckPoint1");
		Assert.Equal (new[] { false, true, false, false }, System.Array.ConvertAll (checks.Checkpoints, c => c.activeSelf));
		// Each checkpoint hit adds 20 seconds to the car's timer.
		Assert.Equal (left + 20, timer.timeLeft);
		Trigger (car, "CheckPoint2");
		Trigger (car, "CheckPoint3");
		Assert.True (car.GetComponent<RCCCarControllerV2> ().enabled);
		Trigger (car, "CheckPoint4");
		// After all four hits the timer stands 60 above its start, and the last hit stops the car.
		Assert.Equal (left + 60, timer.timeLeft);
		Assert.False (car.GetComponent<RCCCarControllerV2> ().enabled);
		// The final checkpoint brakes with 500000, far less than the 5000000000 a lap finish
		// applies.
		Assert.Equal (500000f, car.GetComponent<RCCCarControllerV2> ().RearRightWheelCollider.brakeTorque);
	}

	[Fact]
	public void DistanceLeftShrinksAtEachWaypoint () {
		PlayerPrefs.SetInt ("CorL", 2);
		gamemanager game = Scenes.Race ();
		Transform car = Car (game);
		DistanceCalLap distance = car.GetComponent<DistanceCalLap> ();
		Engine.Frame (0.5f);
		Assert.Equal (1800f, distance.totaldistance);
		car.position = new Vector3 (0, 0, 120);
		Engine.Frame (0.5f);
		// Moving the car 120 units along z brings the distance left down to 0.3 km, from a total
		// of 1800.
		Assert.Equal ("0.3Km", game.Distance.text);
		car.position = new Vector3 (0, 30, 300);
		Engine.Frame (0.5f);
		// These two moves take the car past the remaining waypoints, and the readout then switches
		// off.
		car.position = new Vector3 (150, 0, 290);
		Engine.Frame (0.5f);
		Assert.False (game.Distance.enabled);
	}

	[Fact]
	public void WrongWayShowsWhenTheNextWaypointIsNotAhead () {
		gamemanager game = Scenes.Race ();
		Transform car = Car (game);
		WrongWay wrong = car.GetComponent<WrongWay> ();
		Engine.Frame (0.5f);
		Assert.Equal (1, wrong.currentWaypoint);
		Assert.False (wrong.wrongways.enabled);
		// Turning the car to face backwards puts the next waypoint behind it.
		car.eulerAngles.y = 180;
		Engine.Frame (0.5f);
		Assert.True (wrong.wrongways.enabled);
		car.eulerAngles.y = 0;
		// Facing forward is not enough: from this spot the next waypoint is still not ahead.
		car.position = new Vector3 (-100, 0, 150);
		Engine.Frame (0.5f);
		Assert.True (wrong.wrongways.enabled);

		car.position = new Vector3 (150, 0, 430);
		// Reaching waypoint 4 wraps currentWaypoint back to 1.
		wrong.currentWaypoint = 4;
		Engine.Frame (0.5f);
		Assert.Equal (1, wrong.currentWaypoint);
	}

	[Fact]
	public void DriftPointsAreBankedThreeSecondsAfterTheDrift () {
		RCCWheelCollider wheel = Scenes.Add<RCCWheelCollider> ("Wheel");
		wheel.tempPoint = Scenes.Add<UnityEngine.UI.Text> ("Pending");
		wheel.tempPoint.gameObject.AddComponent<Animator> ();
		Points points = Scenes.Add<Points> ("Points");
		points.rW = wheel;
		points.pointsT = Scenes.Add<UnityEngine.UI.Text> ("Total");
		wheel.drifting = true;
		wheel.tmpincr = 50;
		Engine.Frame (0.5f);
		Assert.True (wheel.tempPoint.enabled);
		Assert.Equal ("50", wheel.tempPoint.text);
		wheel.drifting = false;
		// Six half-second frames make three seconds after the drift ends, and the total must still
		// be empty.
		for (int i = 0; i < 6; i++) Engine.Frame (0.5f);
		Assert.Null (points.pointsT.text);
		// The seventh frame, past three seconds, moves the pending 50 into the total and clears
		// tmpincr.
		Engine.Frame (0.5f);
		Assert.Equal ("50", points.pointsT.text);
		Assert.Equal (0, wheel.tmpincr);
	}
}
