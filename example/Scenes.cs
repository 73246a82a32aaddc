// The host's part: builds in code the scenes that the editor would hold, wired as the editor
// would, and plays the car's physics. No gameplay of its own; the tests build on it too.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	public static T Add<T> (string name) where T : Component, new() {
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// The main menu: the garage camera with mainpage, rotatecam (ten cars) and LevelWallet, and the
	/// track menu object "Tracks" with ScrollViewScript, trackMenu and btnclick.
	/// </summary>
	public static mainpage Menu () {
		Engine.Clear ();
		GameObject garage = new GameObject ("Garage");
		garage.transform.position = new Vector3 (0, 2, -8);
		mainpage main = garage.AddComponent<mainpage> ();
		rotatecam cam = garage.AddComponent<rotatecam> ();
		LevelWallet wallet = garage.AddComponent<LevelWallet> ();
		main.AnimatorObj = Add<Animator> ("MenuAnimator").gameObject;
		main.nB = cam;
		main.backB = new GameObject ("BackButton");
		cam.Price = Add<Text> ("Price");
		main.Price = cam.Price.gameObject;
		main.orthocam = wallet.orthocam = new GameObject ("OrthoCamera");
		main.other = wallet.other = new GameObject ("OtherCamera");
		wallet.Levelplay = new GameObject ("LevelPlay");
		cam.lW = wallet;
		cam.cars = new GameObject[10];
		for (int i = 0; i < cam.cars.Length; i++) {
			cam.cars [i] = new GameObject ("Car" + i);
		}

		GameObject tracks = new GameObject ("Tracks");
		trackMenu menu = tracks.AddComponent<trackMenu> ();
		btnclick play = tracks.AddComponent<btnclick> ();
		menu.sV = play.sW = tracks.AddComponent<ScrollViewScript> ();
		menu.bC = play;
		play.tM = menu;
		play.loading = new GameObject ("Loading");
		menu.locks = new GameObject[10];
		for (int i = 0; i < menu.locks.Length; i++) {
			menu.locks [i] = new GameObject ("Lock" + (i + 1));
		}
		return main;
	}

	/// <summary>
	/// One race level: the player car on the path's start, a path of four 150 m segments with a
	/// checkpoint at each waypoint, the "Lap" trigger at its end, the car camera, the managers and
	/// the HUD.
	/// </summary>
	public static gamemanager Race () {
		Engine.Clear ();
		GameObject car = new GameObject ("Player");
		RCCCarControllerV2 controller = car.AddComponent<RCCCarControllerV2> ();
		controller.RearLeftWheelCollider = Add<WheelCollider> ("RearLeftWheel");
		controller.RearRightWheelCollider = Add<WheelCollider> ("RearRightWheel");
		controller.RearLeftWheelCollider.transform.parent = controller.RearRightWheelCollider.transform.parent = car.transform;
		CountDownTimer timer = car.AddComponent<CountDownTimer> ();
		timer.timeLeft = 180f;
		LapManager lap = car.AddComponent<LapManager> ();
		CheckpointManagement checks = car.AddComponent<CheckpointManagement> ();
		DistanceCalLap distance = car.AddComponent<DistanceCalLap> ();
		WrongWay wrong = car.AddComponent<WrongWay> ();
		RCCCarCamera camera = Add<RCCCarCamera> ("CarCamera");
		camera.playerCar = car.transform;

		GameObject path = new GameObject ("Path");
		float[] x = { 0, 0, 150, 150 };
		float[] z = { 150, 300, 300, 450 };
		checks.Checkpoints = new GameObject[x.Length];
		for (int i = 0; i < x.Length; i++) {
			Transform point = new GameObject ("Waypoint" + (i + 1)).transform;
			point.position = new Vector3 (x [i], 0, z [i]);
			point.parent = path.transform;
			checks.Checkpoints [i] = Add<SphereCollider> ("CheckPoint" + (i + 1)).gameObject;
			checks.Checkpoints [i].tag = "CheckPoint";
			checks.Checkpoints [i].transform.position = point.position;
		}
		checks.cT = timer;
		checks.CurrentCheck = Add<Text> ("CheckpointText");
		distance.pathObject = wrong.path = path;
		distance.Distance = Add<Text> ("DistanceText");
		wrong.wrongways = Add<Image> ("WrongWayImage");
		wrong.ccv2 = controller;
		GameObject finish = Add<SphereCollider> ("LapTrigger").gameObject;
		finish.tag = "Lap";
		finish.transform.position = new Vector3 (150, 0, 450);

		lap.LevelCompleteBg = Add<Image> ("LevelComplete");
		lap.Home = new GameObject ("Home");
		lap.restart = new GameObject ("Restart");
		lap.time = Add<Text> ("ResultTime");
		lap.money = Add<Text> ("ResultMoney");
		lap.besttime = Add<Text> ("ResultBestTime");
		lap.timeL = Add<Image> ("TimeLabel");
		lap.MoneyL = Add<Image> ("MoneyLabel");
		lap.BestTL = Add<Image> ("BestTimeLabel");
		lap.LevelFail = Add<Image> ("LevelFail");
		lap.HomeF = new GameObject ("HomeFail");
		lap.restartF = new GameObject ("RestartFail");
		lap.cc = camera;

		GameObject managers = new GameObject ("GameManager");
		gamemanager game = managers.AddComponent<gamemanager> ();
		getready ready = managers.AddComponent<getready> ();
		game.cc = ready.cc = camera;
		game.speed = Add<Text> ("SpeedText");
		game.drift = Add<Text> ("DriftText");
		game.time = Add<Text> ("TimeText");
		game.nextCheckpoint = Add<Image> ("NextCheckpointImage");
		game.Distance = distance.Distance;
		ready.count = Add<Text> ("CountText");
		ready.font = new Font ();
		return game;
	}

	/// <summary>
	/// Plays the physics for one frame: the car turns to the point and moves toward it at the
	/// given metres a second, its controller reading that speed in km/h; then the frame runs.
	/// </summary>
	public static void Drive (Transform car, Vector3 to, float speed, float seconds) {
		Vector3 d = to - car.position;
		car.eulerAngles.y = (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI);
		car.position = d.magnitude <= speed * seconds ? to : car.position + d.normalized * (speed * seconds);
		car.GetComponent<RCCCarControllerV2> ().speed = speed * 3.6f;
		Engine.Frame (seconds);
	}
}
