// The start: plays the engine's part for the main menu and one race, with the player's taps and
// the car's physics, and prints what the player would see after each step. Every value printed
// is computed by the scripts in src/.
using System;
using UnityEngine;

public class Program {

	static void Main () {
		// Saved values are wiped first, so the car, selLevel, Unlocked, best time and money
		// printed below come only from this run.
		PlayerPrefs.DeleteAll ();
		mainpage main = Scenes.Menu ();
		btnclick play = GameObject.Find ("Tracks").GetComponent<btnclick> ();
		// This first frame runs Start on every new behaviour, so the menu's views and track locks
		// are set before the first print.
		Engine.Frame (0.5f);
		Views ("menu", main, play);
		main.garageB ();
		Views ("garage", main, play);
		main.nB.Next ();
		Views ("next", main, play);
		main.nB.Next ();
		Views ("next", main, play);
		main.SelectB ();
		Views ("select", main, play);
		Console.WriteLine ("  saved car " + PlayerPrefs.GetInt ("car"));
		main.back ();
		Views ("back", main, play);
		// Track screen 1 is picked by hand; the frame after it lets the track menu's Update read
		// the screen before iaction is tapped.
		play.sW.currentScreenNum = 1;
		Engine.Frame (0.5f);
		play.iaction ();
		Console.WriteLine ("track 1: loading " + Application.loadedLevelName + ", loading panel " + play.loading.activeSelf + "; saved selLevel " + PlayerPrefs.GetInt ("selLevel") + ", Unlocked " + PlayerPrefs.GetInt ("Unlocked"));

		// Lap or checkpoint race is chosen on a screen that is not among these scripts.
		PlayerPrefs.SetInt ("CorL", 1);
		// Scenes.Race empties the menu scene and resets the time scale, but PlayerPrefs, CorL
		// included, carry over.
		gamemanager game = Scenes.Race ();
		getready ready = game.GetComponent<getready> ();
		Transform car = game.cc.playerCar;
		string count = null;
		// getready.start is a static flag; the loop runs half-second frames until it turns true
		// and prints only when the count text changes, so each step of the countdown shows once.
		while (!getready.start) {
			Engine.Frame (0.5f);
			if (ready.count.text != count) {
				count = ready.count.text;
				Console.WriteLine ("get ready: " + count + ", car controller " + car.GetComponent<RCCCarControllerV2> ().enabled);
			}
		}
		Console.WriteLine ("go: count shown " + ready.count.enabled + ", car controller " + car.GetComponent<RCCCarControllerV2> ().enabled + ", time scale " + Time.timeScale);
		Hud ("start", game);

		// GetComponentsInChildren lists the path's own Transform first and then its four
		// waypoints, so the loop starts at 1 to skip the root.
		Transform[] points = car.GetComponent<DistanceCalLap> ().pathObject.GetComponentsInChildren<Transform> ();
		for (int i = 1; i < points.Length; i++) {
			// Each Drive moves the car 15 m (30 m/s for 0.5 s) and faces it toward the point; one
			// step is printed, then the loop below finishes the segment, e.g. the 150 m to
			// waypoint 1 takes 10 frames.
			Scenes.Drive (car, points [i].position, 30f, 0.5f);
			Hud ("to waypoint " + i, game);
			if (i == 2) {
				// The player turns round for a moment.
				car.eulerAngles.y = 180;
				Engine.Frame (0.5f);
				Hud ("turned round", game);
			}
			// Drive lands exactly on the point once it is within one step, so the distance reaches
			// 0 and the loop ends.
			while (Vector3.Distance (car.position, points [i].position) > 0) {
				Scenes.Drive (car, points [i].position, 30f, 0.5f);
			}
		}
		Hud ("at the line", game);
		// SendMessage hands the trigger's collider to OnTriggerEnter on every component of the car
		// that has one, playing the car crossing the line.
		car.gameObject.SendMessage ("OnTriggerEnter", GameObject.Find ("LapTrigger").GetComponent<Collider> ());
		Engine.Frame (0.5f);
		LapManager lap = car.GetComponent<LapManager> ();
		Console.WriteLine ("lap: result panel " + lap.LevelCompleteBg.enabled + ", time " + lap.time.text + ", money " + lap.money.text + ", best time " + lap.besttime.text + "; fail panel " + lap.LevelFail.enabled + ", car controller " + car.GetComponent<RCCCarControllerV2> ().enabled + ", rear brakes " + car.GetComponent<RCCCarControllerV2> ().RearLeftWheelCollider.brakeTorque);
		Console.WriteLine ("  saved besttime1 " + PlayerPrefs.GetInt ("besttime1") + ", Moneys " + PlayerPrefs.GetInt ("Moneys") + ", Unlocked " + PlayerPrefs.GetInt ("Unlocked"));

		// Scenes.Menu rebuilds the menu, but PlayerPrefs survive, so the printed locks now follow
		// what the race saved.
		main = Scenes.Menu ();
		play = GameObject.Find ("Tracks").GetComponent<btnclick> ();
		Engine.Frame (0.5f);
		Views ("menu again", main, play);
	}

	/// <summary>
	/// Prints one line of menu state: the animator's three bools, the garage widgets, the index of
	/// the shown car (-1 if none), and a lock string with L for each active lock and - for each
	/// cleared one.
	/// </summary>
	static void Views (string step, mainpage main, btnclick play) {
		Animator a = main.AnimatorObj.GetComponent<Animator> ();
		string locks = "";
		foreach (GameObject l in play.tM.locks) {
			locks += l.activeSelf ? "L" : "-";
		}
		Console.WriteLine (step + ": animator main " + a.GetBool ("main") + ", garage " + a.GetBool ("garage") + ", levels " + a.GetBool ("levels")
			+ "; back button " + main.backB.activeSelf + ", price " + main.Price.activeSelf + " \"" + main.nB.Price.text + "\" label " + main.nB.Price.enabled
			+ "; car shown " + Array.FindIndex (main.nB.cars, c => c.activeSelf) + ", wallet price " + main.GetComponent<LevelWallet> ().price
			+ "; track locks " + locks + ", screen " + play.sW.currentScreenNum + " playable " + play.locks);
	}

	/// <summary>
	/// Time prints as hidden when its label is disabled; the distance keeps its text and is only
	/// marked hidden, and wrong way reports the WrongWay image's enabled flag.
	/// </summary>
	static void Hud (string step, gamemanager game) {
		Transform car = game.cc.playerCar;
		Console.WriteLine (step + ": speed " + game.speed.text + ", time " + (game.time.enabled ? game.time.text : "hidden")
			+ ", distance " + game.Distance.text + (game.Distance.enabled ? "" : " (hidden)") + ", wrong way " + (car.GetComponent<WrongWay> ().wrongways.enabled ? "shown" : "hidden"));
	}
}
