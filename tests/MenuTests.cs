/*
 * Tests the main menu: the garage and main views, the garage's car carousel and orbit, track locks
 * and loading, tapping a car, and the back button. Each test builds its scene with Scenes.Menu or
 * by hand, runs frames through Engine.Frame and checks Animator bools, active flags, PlayerPrefs
 * and Application.loadedLevelName. Parallel runs are turned off because the scene list,
 * PlayerPrefs, Time and Input are static and shared by every test.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts on an empty scene and empty PlayerPrefs.
public class Fresh {
	/// <summary>
	/// xUnit makes a new instance of the test class for each test, so this constructor runs before
	/// every one; getready.start is static and would otherwise keep its value from an earlier race.
	/// </summary>
	public Fresh () {
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		Application.loadedLevelName = null;
		getready.start = false;
	}
}

public class MenuTests : Fresh {

	[Fact]
	public void MenuSwitchesBetweenGarageAndMainViews () {
		mainpage main = Scenes.Menu ();
		Engine.Frame (0.5f);
		Animator a = main.AnimatorObj.GetComponent<Animator> ();
		LevelWallet wallet = main.GetComponent<LevelWallet> ();
		// flag starts true so the test can see garageB clear it while it sets check.
		wallet.flag = true;
		main.garageB ();
		Assert.True (main.Price.activeSelf && main.backB.activeSelf && main.nB.Price.enabled);
		Assert.True (wallet.check);
		Assert.False (wallet.flag);
		Assert.True (a.GetBool ("garage") && !a.GetBool ("main") && !a.GetBool ("levels"));

		main.back ();
		Assert.False (main.Price.activeSelf || main.backB.activeSelf || main.nB.Price.enabled);
		Assert.True (a.GetBool ("main") && !a.GetBool ("garage"));
		Assert.True (wallet.orthocam.activeSelf);
		// A second back from the main view goes one level further: the ortho camera and the level
		// view are expected off and the other camera on.
		main.back ();
		Assert.False (wallet.orthocam.activeSelf || wallet.Levelplay.activeSelf);
		Assert.True (wallet.other.activeSelf);

		// In the garage, Next moves from car 0 to car 1, and SelectB is expected to save 1 as car
		// and return to the main view.
		main.garageB ();
		main.nB.Next ();
		main.SelectB ();
		Assert.Equal (1, PlayerPrefs.GetInt ("car"));
		Assert.True (a.GetBool ("main") && !a.GetBool ("garage"));
		Assert.False (main.Price.activeSelf);
	}

	[Fact]
	public void GarageOpensOnTheSavedCarAndOrbitsIt () {
		// With car 4 saved, the garage opens on car 4 alone; after a one-second frame the camera
		// is expected to have orbited 8 degrees, and RotateAround keeps its distance to the pivot
		// at 8.246.
		PlayerPrefs.SetInt ("car", 4);
		mainpage main = Scenes.Menu ();
		Engine.Frame (1f);
		rotatecam cam = main.nB;
		Assert.Equal (new[] { false, false, false, false, true, false, false, false, false, false }, System.Array.ConvertAll (cam.cars, c => c.activeSelf));
		Assert.Equal ("1000", cam.Price.text);
		Assert.Equal (8f, cam.transform.eulerAngles.y, 3);
		Assert.Equal (8.246f, Vector3.Distance (cam.transform.position, cam.target.position), 3);

		// Next shows the following car and is expected to copy that car's price into both the
		// label and the wallet, and to set check.
		cam.Next ();
		Assert.True (cam.cars [5].activeSelf && !cam.cars [4].activeSelf);
		Assert.Equal ("11000", cam.Price.text);
		Assert.Equal (11000, cam.lW.price);
		Assert.True (cam.lW.check);
	}

	[Fact]
	public void GarageWrapsBothWays () {
		rotatecam cam = Scenes.Menu ().nB;
		Engine.Frame (0.5f);
		// Prev from car 0 wraps to car 9 and Next from 9 wraps back to 0, each time updating the
		// label and the wallet price together.
		cam.Prev ();
		Assert.Equal (9, cam.currentcar);
		Assert.True (cam.cars [9].activeSelf && !cam.cars [0].activeSelf);
		Assert.Equal ("19000", cam.Price.text);
		Assert.Equal (19000, cam.lW.price);
		cam.Next ();
		Assert.True (cam.cars [0].activeSelf && !cam.cars [9].activeSelf);
		Assert.Equal ("1000", cam.Price.text);
		Assert.Equal (1000, cam.lW.price);
	}

	[Fact]
	public void TrackLocksFollowTheUnlockedCount () {
		Scenes.Menu ();
		btnclick play = GameObject.Find ("Tracks").GetComponent<btnclick> ();
		Engine.Frame (0.5f);
		// With no Unlocked saved, only the first two locks are expected off; btnclick.locks then
		// reports screen 2 playable and screen 3 not, each read after a frame.
		Assert.Equal (new[] { false, false, true, true, true, true, true, true, true, true }, System.Array.ConvertAll (play.tM.locks, l => l.activeSelf));
		play.sW.currentScreenNum = 2;
		Engine.Frame (0.5f);
		Assert.True (play.locks);
		play.sW.currentScreenNum = 3;
		Engine.Frame (0.5f);
		Assert.False (play.locks);

		// Saving Unlocked 5 and rebuilding the menu leaves five tracks open: lock 5 (index 4) is
		// off and lock 6 is on.
		PlayerPrefs.SetInt ("Unlocked", 5);
		Scenes.Menu ();
		play = GameObject.Find ("Tracks").GetComponent<btnclick> ();
		Engine.Frame (0.5f);
		Assert.False (play.tM.locks [4].activeSelf);
		Assert.True (play.tM.locks [5].activeSelf);
	}

	[Fact]
	public void StartingATrackLoadsItOnlyWhenUnlocked () {
		Scenes.Menu ();
		btnclick play = GameObject.Find ("Tracks").GetComponent<btnclick> ();
		play.sW.currentScreenNum = 3;
		Engine.Frame (0.5f);
		// Screen 3 is locked, so the tap is expected to load nothing, keep the loading panel
		// hidden and save no selLevel; screen 0 below likewise loads nothing.
		play.iaction ();
		Assert.Null (Application.loadedLevelName);
		Assert.False (play.loading.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("selLevel"));

		play.sW.currentScreenNum = 0;
		Engine.Frame (0.5f);
		play.iaction ();
		Assert.Null (Application.loadedLevelName);

		play.sW.currentScreenNum = 2;
		Engine.Frame (0.5f);
		// Screen 2 is open: the tap loads Level2, shows the loading panel and saves 2 as both
		// selLevel and Unlocked.
		play.iaction ();
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.True (play.loading.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("selLevel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Unlocked"));
	}

	[Fact]
	public void TappingACarSelectsItAndLoadsTheDemo () {
		// The camera faces +z from z = -10, and a screen point becomes a ray origin one world unit
		// per pixel from the centre; car i sits at x = 200i - 400, so a point 200 pixels right of
		// centre lines up with car 3.
		Camera cam = Scenes.Add<Camera> ("Main Camera");
		cam.gameObject.tag = "MainCamera";
		cam.transform.position = new Vector3 (0, 0, -10);
		for (int i = 1; i <= 3; i++) {
			Scenes.Add<SphereCollider> ("car" + i).transform.position = new Vector3 (i * 200 - 400, 0, 0);
		}
		Scenes.Add<selectCar> ("Selector");
		// Being 50 pixels up puts the ray 50 units above the cars, far past their 0.5 radius, so
		// this release hits nothing.
		Input.mousePosition = new Vector3 (Screen.width / 2 + 200, Screen.height / 2 + 50, 0);
		Input.mouseReleased = true;
		Engine.Frame (0.5f);
		Assert.Null (Application.loadedLevelName);

		Input.mousePosition = new Vector3 (Screen.width / 2 + 200, Screen.height / 2, 0);
		// The point is now on car 3, but Engine.Frame cleared the release, so nothing loads until
		// the release is set again.
		Engine.Frame (0.5f);
		Assert.Null (Application.loadedLevelName);
		Input.mouseReleased = true;
		Engine.Frame (0.5f);
		Assert.Equal (3, PlayerPrefs.GetInt ("car"));
		Assert.Equal ("Demo", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonLoadsTheMainPage () {
		Scenes.Add<BackButton> ("Back").BackB ();
		Assert.Equal ("Mainpage", Application.loadedLevelName);
	}
}
