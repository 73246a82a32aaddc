/*
 * Tests the in-race control screens, the camera switch and the ad buttons, each on a fresh scene
 * from Fresh. Objects are built by hand and wired into the script's fields, then one half-second
 * frame runs their Start before the buttons' public methods are called directly, or OnMouseDown is
 * sent as a touch would. Results are read back from the car controller's steering flags,
 * Time.timeScale, the objects' active flags and the fields that the ad plug-in object records.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlsTests : Fresh {

	/// <summary>
	/// Builds the steering menu with a selected and an unselected object for each of the three
	/// modes, and a car camera whose player car carries the controller the menu sets; the closing
	/// frame runs the menu's Start.
	/// </summary>
	static CarControlScript SteeringMenu () {
		CarControlScript menu = Scenes.Add<CarControlScript> ("Controls");
		menu.ControlBg = Scenes.Add<Image> ("ControlBg");
		menu.steerWheel = new GameObject ("SteerWheel");
		menu.UnselsteerWheel = new GameObject ("UnselSteerWheel");
		menu.tilt = new GameObject ("Tilt");
		menu.Unseltilt = new GameObject ("UnselTilt");
		menu.defaul = new GameObject ("Default");
		menu.Unseldefaul = new GameObject ("UnselDefault");
		menu.done = new GameObject ("Done");
		menu.cC = Scenes.Add<RCCCarCamera> ("CarCamera");
		menu.cC.playerCar = Scenes.Add<RCCCarControllerV2> ("Player").transform;
		Engine.Frame (0.5f);
		return menu;
	}

	[Fact]
	public void SteeringMenuPausesAndAppliesTheMode () {
		CarControlScript menu = SteeringMenu ();
		// Opening the menu is expected to pause the game with time scale 0, and doneB must bring
		// it back to 1 and hide every part of the menu.
		menu.control ();
		Assert.Equal (0f, Time.timeScale);
		Assert.True (menu.ControlBg.enabled && menu.done.activeSelf && menu.defaul.activeSelf);
		menu.steerW ();
		menu.doneB ();
		RCCCarControllerV2 car = menu.cC.playerCar.GetComponent<RCCCarControllerV2> ();
		Assert.True (car.steeringWheelControl);
		Assert.False (car.useAccelerometerForSteer);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (menu.ControlBg.enabled || menu.done.activeSelf || menu.steerWheel.activeSelf || menu.UnselsteerWheel.activeSelf);
	}

	[Theory]
	[InlineData ("def", 0)]
	[InlineData ("tilts", 1)]
	[InlineData ("steerW", 2)]
	public void EachModeSetsItsFlagsAndHighlight (string button, int mode) {
		CarControlScript menu = SteeringMenu ();
		RCCCarControllerV2 car = menu.cC.playerCar.GetComponent<RCCCarControllerV2> ();
		// Both flags start true, so each case proves that a mode clears the flag it does not use,
		// not only that it sets its own.
		car.useAccelerometerForSteer = car.steeringWheelControl = true;
		// Calls the button's public method by the name given in InlineData.
		typeof (CarControlScript).GetMethod (button).Invoke (menu, null);
		menu.doneB ();
		Assert.Equal (mode == 1, car.useAccelerometerForSteer);
		Assert.Equal (mode == 2, car.steeringWheelControl);
		// Reopening the menu shows which mode is highlighted: only the chosen mode's selected
		// object is active, and every other mode shows its unselected one.
		menu.control ();
		GameObject[] selected = { menu.defaul, menu.tilt, menu.steerWheel };
		GameObject[] unselected = { menu.Unseldefaul, menu.Unseltilt, menu.UnselsteerWheel };
		for (int k = 0; k < 3; k++) {
			Assert.Equal (k == mode, selected [k].activeSelf);
			Assert.Equal (k != mode, unselected [k].activeSelf);
		}
	}

	[Fact]
	public void CameraButtonTogglesTheTwoCameras () {
		CameraManager cams = Scenes.Add<CameraManager> ("Cameras");
		cams.cam = new GameObject ("Camera1");
		cams.cam2 = new GameObject ("Camera2");
		// After Start the first camera is expected to be off; each camB then swaps which of the
		// two is active.
		Engine.Frame (0.5f);
		Assert.False (cams.cam.activeSelf);
		cams.camB ();
		Assert.True (cams.cam.activeSelf);
		Assert.False (cams.cam2.activeSelf);
		cams.camB ();
		Assert.False (cams.cam.activeSelf);
		Assert.True (cams.cam2.activeSelf);
	}

	[Fact]
	public void AdButtonsAskThePlugIn () {
		// Screen sizes are static and Fresh does not reset them, so they stay 1000 by 600 for
		// later tests in the same run; the banner readout expected below depends on them.
		Screen.width = 1000;
		Screen.height = 600;
		AdmobVNTIS ad = Scenes.Add<AdmobVNTIS> ("AdmobVNTISObject");
		AdmobVNTIS_Interstitial interstitial = Scenes.Add<AdmobVNTIS_Interstitial> ("AdmobVNTISInterstitialObject");
		GUIText readout = Scenes.Add<GUIText> ("ShowBanner");
		readout.gameObject.AddComponent<clickToShowBanner> ();
		GameObject hide = Scenes.Add<clickToHideBanner> ("HideBanner").gameObject;
		GameObject margin = Scenes.Add<clickToShowMargin> ("Margin").gameObject;
		GameObject align = Scenes.Add<clickToShowMarginAndThenAlign> ("MarginAlign").gameObject;
		GameObject rules = Scenes.Add<clickToShowRules> ("Rules").gameObject;
		GameObject load = Scenes.Add<clicktoloadinterstitial> ("Interstitial").gameObject;
		Engine.Frame (0.5f);

		// SendMessage calls OnMouseDown on every component of the object, as a touch on it would.
		readout.gameObject.SendMessage ("OnMouseDown");
		Assert.True (ad.bannerShown);
		Assert.Equal ("300 180", readout.text);
		hide.SendMessage ("OnMouseDown");
		Assert.False (ad.bannerShown);
		margin.SendMessage ("OnMouseDown");
		Assert.Equal (0.3f, ad.marginX);
		Assert.Equal (0.3f, ad.marginY);
		// The align button is expected to replace both the margins and the rules set so far,
		// leaving only the bottom rule.
		align.SendMessage ("OnMouseDown");
		Assert.Equal (0.1f, ad.marginX);
		Assert.Equal (0f, ad.marginY);
		Assert.Equal (new[] { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM }, ad.rules);
		rules.SendMessage ("OnMouseDown");
		Assert.Equal (new[] { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL }, ad.rules);
		load.SendMessage ("OnMouseDown");
		Assert.True (interstitial.shown);
	}
}
