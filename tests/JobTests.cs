/*
 * Drives the game's scripts through the Host helper and the Player frame loop, one test per job,
 * and checks scene objects, PlayerPrefs, static flags and lines printed to the console. Most tests
 * start with Player.Reset or Host.Level. They then either load a numbered scene, whose objects
 * Host.Get finds by name, or build bare GameObjects and fill the script's public fields by hand.
 * Input set through Input.mousePosition, SetMouseButton or SetTouches takes effect only on the
 * next Player.Frame, so every input change is followed by a frame or a Player.Run. The assembly
 * turns off test parallelization, which these tests need because PlayerPrefs, Input,
 * Time.timeScale, console output and flags such as GameController.isGameover are shared by all of
 * them.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Unity.IO.Compression;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game's code (shared/JOBS.md), numbered as there.</summary>
public class JobTests
{
	/// <summary>
	/// The GameController sits on the scene's UiCamera object, so Game can only be used after a
	/// level with that object has been loaded, as Host.Level(2) does in the tests that use it.
	/// </summary>
	static GameController Game { get { return Host.Get<GameController>("UiCamera"); } }

	[Fact]
	public void J01_Splash()
	{
		// The reset loads no scene, so the splash object made on the next line is the only script
		// that runs.
		Player.Reset();
		new GameObject("splash").AddComponent<SplashScreenScript>();
		// The two runs bracket the moment of the scene change. Level 1 must not have loaded after
		// 1.4 seconds but must have loaded by 1.55, so a splash delay outside that window fails
		// one of the asserts.
		Player.Run(1.4f);
		Assert.Equal(0, Application.loadedLevel);
		Player.Run(0.15f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void J02_MainMenu()
	{
		Player.Reset();
		// The output of the load itself is captured, so these asserts check the ad and exit-dialog
		// calls the menu makes as it starts, before any input.
		string start = Host.Printed(() => Host.Load(0));
		Assert.Contains("ConsoliAds ShowBanner 0", start);
		Assert.Contains("ConsoliAds ShowInterstitial 0", start);
		Assert.Contains("com.unity.exitdialog.MainActivity CreateExitDialog", start);
		Camera camera = Host.Get<Camera>("MenuCamera");
		// The menu buttons are projected through MenuCamera, which is passed in explicitly because
		// Press would otherwise use the UiCamera object.
		Assert.Contains("OpenURL " + ConsoliAds.Instance.rateUsURL, Host.Printed(() => Host.Tap(Host.Get("FeedBack"), camera)));
		Assert.Contains("OpenURL " + ConsoliAds.Instance.moreFunURL, Host.Printed(() => Host.Tap(Host.Get("MoreApps"), camera)));
		// Escape is held, and only the next frame's output is captured. The exit-dialog call
		// therefore has to come from per-frame key handling, not from a tap. The key is never
		// released, yet the Play tap that follows still loads level 1.
		Input.SetKey(KeyCode.Escape, true);
		Assert.Contains("MainActivity ShowExitDialog", Host.Printed(Player.Frame));
		Host.Tap(Host.Get("PlayButton"), camera);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void J02_MainMenuRateUsPrompt()
	{
		Player.Reset();
		// A stored rateus of 2 makes the menu open the rate-us prompt on load. The next asserts
		// show that the load also writes 0 back.
		PlayerPrefs.SetInt("rateus", 2);
		Host.Load(0);
		Camera camera = Host.Get<Camera>("MenuCamera");
		Assert.True(Host.Get("RateUsDialog").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		// While the prompt is open, taps on all three menu buttons must open no URL, and the
		// following assert shows they must not change the level either.
		Assert.DoesNotContain("OpenURL", Host.Printed(() =>
		{
			foreach (string button in new[] { "PlayButton", "FeedBack", "MoreApps" })
				Host.Tap(Host.Get(button), camera);
		}));
		Assert.Equal(0, Application.loadedLevel);
		// Yes opens the rating URL, stores 3 and closes the prompt. J03 expects the same 3 from
		// LikeUS.
		Assert.Contains("OpenURL " + ConsoliAds.Instance.rateUsURL, Host.Printed(() => Host.Tap(Host.Get("yes"), camera)));
		Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
		Assert.False(Host.Get("RateUsDialog").activeSelf);
		// rateus is put back to 2 and the scene reloaded, so the No path starts from a fresh
		// prompt.
		PlayerPrefs.SetInt("rateus", 2);
		Host.Load(0);
		Host.Tap(Host.Get("No"), Host.Get<Camera>("MenuCamera"));
		Assert.False(Host.Get("RateUsDialog").activeSelf);
	}

	[Fact]
	public void J03_NewMainMenu()
	{
		Player.Reset();
		PlayerPrefs.SetInt("rateus", 2);
		ConsoliAds.Instance.moreFunURL = "market://more";
		// The menu is built by hand instead of from a scene. Every field it touches (the dialog
		// and three buttons) gets a new object, so nothing else in the level affects the result.
		NewMainMenu menu = new GameObject("menu").AddComponent<NewMainMenu>();
		menu.rateUsDialoge = new GameObject("rateus");
		Button[] buttons = { new GameObject("Play").AddComponent<Button>(), new GameObject("Feedback").AddComponent<Button>(), new GameObject("moreApps").AddComponent<Button>() };
		menu.Play = buttons[0].gameObject;
		menu.Feedback = buttons[1].gameObject;
		menu.moreApps = buttons[2].gameObject;
		// With rateus at 2, the first frame shows the prompt, and every button is expected to be
		// non-interactable until the prompt is answered.
		Player.Frame();
		Assert.True(buttons.All(b => !b.interactable));
		menu.LikeUS();
		Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
		Assert.True(!menu.rateUsDialoge.activeSelf && buttons.All(b => b.interactable));
		PlayerPrefs.SetInt("rateus", 2);
		// SendMessage reaches ShowDailoge whatever its access level. It reopens the prompt so that
		// Dissmiss can be checked to re-enable the buttons the same way LikeUS does.
		menu.SendMessage("ShowDailoge");
		menu.Dissmiss();
		Assert.True(!menu.rateUsDialoge.activeSelf && buttons.All(b => b.interactable));
		Assert.Contains("OpenURL market://more", Host.Printed(menu.MoreApps));
		// Only the plugin call that FeedBack prints is checked. The email activity itself is not
		// driven further.
		Assert.Contains("com.oas.emailcompose.EmailActivity instance", Host.Printed(menu.FeedBack));
		// A frame runs after PlayButton before the loaded level is checked.
		menu.PlayButton();
		Player.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void J04_LevelSelection()
	{
		// Host.Level resets the player before loading scene 1, so only the first level is
		// unlocked: levels reads 1 and only Lock1 is hidden.
		Host.Level(1);
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.False(Host.Get("Lock1").activeSelf);
		// Range(2, 9) yields 2 through 10, so Lock2 to Lock10 must all still show.
		Assert.All(Enumerable.Range(2, 9), i => Assert.True(Host.Get("Lock" + i).activeSelf));
		// Tapping a locked level leaves scene 1 loaded.
		Host.Tap(Host.Get("Level2"), Camera.main);
		Assert.Equal(1, Application.loadedLevel);
		// Press and release are split to check the two halves. Pressing shows the loading overlay
		// and stores level 1, and only the release loads scene 2.
		Host.Press(Host.Get("Level1"), Camera.main);
		Assert.True(Host.Get("loading").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Host.Release();
		Assert.Equal(2, Application.loadedLevel);
		Host.Load(1);
		// The back button leaves for the menu after a delay that the two runs bracket. Scene 1 is
		// still loaded after 0.4 seconds and scene 0 is loaded by 0.6.
		Host.Tap(Host.Get("Backbutton"), Camera.main);
		Player.Run(0.4f);
		Assert.Equal(1, Application.loadedLevel);
		Player.Run(0.2f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void J05_LevelNameSlidesInAndOut()
	{
		Host.Level(2);
		Transform names = Host.Get("Names").transform;
		// The name sprite for the first playable level is expected to be l1.
		Assert.Equal("l1", Host.Get<SpriteRenderer>("Names").sprite.name);
		// After 2.5 seconds the name is near x 7. At 5.1 seconds in all it is at 20.90, to two
		// decimals, so it slides in, pauses and then slides on out.
		Player.Run(2.5f);
		Assert.InRange(names.position.x, 7.0f, 7.1f);
		Player.Run(2.6f);
		Assert.Equal(20.90f, names.position.x, 2);
	}

	[Fact]
	public void J05_PauseAndResume()
	{
		// Scene 0 runs first, and scene 2 is loaded over it without a reset. The pause and resume
		// taps are expected to print banner calls, and J24 shows a banner prints nothing until
		// plugins are initialized.
		Host.Level(0);
		Host.Load(2);
		// BtnHull is switched on by hand, so the next asserts can check that pausing hides it
		// along with the gas and pause buttons.
		Host.Get("BtnHull").SetActive(true);
		Assert.Contains("ConsoliAds ShowBanner 0", Host.Printed(() => Host.Tap(Host.Get("Pausebutton"))));
		Assert.True(Host.Get("PauseDialoge").activeSelf && GameController.isPaused);
		// Pausing stops game time by setting timeScale to 0, and resuming must put it back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Host.Get("Gas").activeSelf || Host.Get("BtnHull").activeSelf || Host.Get("Pausebutton").activeSelf);
		Assert.False(Host.Get<Rotation>("SteeringWheel").enabled);
		Assert.Contains("ConsoliAds HideBanner", Host.Printed(() => Host.Tap(Host.Get("ResumeButton"))));
		Assert.False(Host.Get("PauseDialoge").activeSelf || GameController.isPaused);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Host.Get("Gas").activeSelf && Host.Get("Pausebutton").activeSelf && Host.Get<Rotation>("SteeringWheel").enabled);
	}

	[Fact]
	public void J05_RestartMainMenuAndNext()
	{
		Host.Level(2);
		Host.Tap(Host.Get("Pausebutton"));
		// Restart from the pause dialog reloads scene 2 and must also undo the 0 timeScale that
		// pausing set.
		Host.Tap(Host.Get("Restart"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Host.Tap(Host.Get("Pausebutton"));
		// After a fresh reset, going to the main menu from the pause dialog leaves rateus at 1 and
		// ad_flag at 2.
		Host.Tap(Host.Get("MainMenu"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
		// With rateus at 2, pressing the game-over dialog's menu button must leave rateus at 2.
		// The scene changes only on release.
		PlayerPrefs.SetInt("rateus", 2);
		Host.Load(2);
		Host.Get("Gamedialoge").SetActive(true);
		Host.Press(Host.Get("Mainmenudialog"));
		Assert.Equal(2, PlayerPrefs.GetInt("rateus"));
		Host.Release();
		Assert.Equal(0, Application.loadedLevel);
		// Next from scene 4 loads scene 5, one past the current scene.
		Host.Load(4);
		Host.Get("Gamedialoge").SetActive(true);
		Host.Tap(Host.Get("Nextbutton"));
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void J05_MissionDialogs()
	{
		Host.Level(2);
		GameObject dialog = Host.Get("MissionDialoug");
		// Each mission shows its own sprite (Mission1 to Mission3) and sets timeScale to 0. The
		// steering wheel is left disabled only for mission 1, and ok hides the dialog and sets
		// time back to 1.
		for (int mission = 1; mission <= 3; mission++)
		{
			Game.ShowDialoge(mission);
			Assert.True(dialog.activeSelf);
			Assert.Equal("Mission" + mission, dialog.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(mission != 1, Host.Get<Rotation>("SteeringWheel").enabled);
			Host.Tap(Host.Get("okbtn"));
			Assert.False(dialog.activeSelf);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void J05_CameraButtonAfterTheIntro()
	{
		Host.Level(2);
		GameObject inside = Host.Get("InsideCamera");
		// During the intro the camera button does nothing: the inside camera stays off and Counter
		// has not started animating.
		Host.Tap(Host.Get("CameraButton"));
		Assert.False(inside.activeSelf || Counter.IsCameraAnimated);
		// The intro camera is animating by 2 seconds, the counter reads 1 at 2.5, and by 5.1
		// seconds the counter is gone.
		Player.Run(2);
		Assert.True(Counter.IsCameraAnimated);
		Player.Run(0.5f);
		Assert.Equal("1", Host.Get<TextMesh>("Counter").text);
		Player.Run(2.6f);
		Assert.False(Host.Get("Counter").activeSelf);
		// After the intro, each tap on the camera button toggles the inside camera.
		Host.Tap(Host.Get("CameraButton"));
		Assert.True(inside.activeSelf);
		Host.Tap(Host.Get("CameraButton"));
		Assert.False(inside.activeSelf);
	}

	[Fact]
	public void J05_HarvestButtons()
	{
		Host.Level(2);
		// The three harvest buttons are switched on by hand so that they can be tapped.
		foreach (string button in new[] { "BtnHull", "BtnWater", "BtnHarvest" })
			Host.Get(button).SetActive(true);
		// The hull button toggles the hull collider: the first tap enables it and the second
		// disables it again.
		Host.Tap(Host.Get("BtnHull"));
		Assert.True(Host.Get<Collider>("Hull").enabled);
		Host.Tap(Host.Get("BtnHull"));
		Assert.False(Host.Get<Collider>("Hull").enabled);
		// The water button enables the water collider and shows its particles, and the harvest
		// button enables both the roller script and its collider.
		Host.Tap(Host.Get("BtnWater"));
		Assert.True(Host.Get<Collider>("WaterComponent").enabled && Host.Get("WaterParticles").activeSelf);
		Host.Tap(Host.Get("BtnHarvest"));
		Assert.True(Host.Get<HarvestRoller>("Roller").enabled && Host.Get<Collider>("Roller").enabled);
	}

	[Fact]
	public void J06_LevelEnd()
	{
		Host.Level(2);
		// levels is set to 1 and Score to 500 before the level ends, so the unlock to 2 and the
		// MoneyScore text can be checked afterwards.
		PlayerPrefs.SetInt("levels", 1);
		PlayerPrefs.SetInt("Score", 500);
		// 3.5 seconds pass before the game-over call. The TimeScore checked later reads 3 Sec even
		// though 5.1 seconds pass in all.
		Player.Run(3.5f);
		// The game-over call must set isGameover at once and disable the gas button and steering
		// wheel in the same call, before any frame runs.
		Game.GameOverMessage(2);
		Assert.True(GameController.isGameover);
		Assert.False(Host.Get("Gas").activeSelf || Host.Get<Rotation>("SteeringWheel").enabled);
		// The result dialog appears between 1.4 and 1.6 seconds after the game-over call, with the
		// Next button showing.
		Player.Run(1.4f);
		Assert.False(Host.Get("Gamedialoge").activeSelf);
		Player.Run(0.2f);
		Assert.True(Host.Get("Gamedialoge").activeSelf && Host.Get("Nextbutton").activeSelf);
		Assert.Equal("1500", Host.Get<TextMesh>("MoneyScore").text);
		Assert.Equal("3 Sec", Host.Get<TextMesh>("TimeScore").text);
		// Finishing while levels is 1 raises it to 2, and the result screen leaves time stopped at
		// 0.
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void J07_Timer()
	{
		Host.Level(2);
		// After 10.5 seconds the timer display reads 120.
		Player.Run(10.5f);
		Assert.Equal("120", Host.Get<TextMesh>("TimerDisplay").text);
		// The run totals bracket the limit. At 10.5 + 119.4 = 129.9 seconds the game is still on,
		// at 130.1 it is over, and the stored time is 130.
		Player.Run(119.4f);
		Assert.False(GameController.isGameover);
		Player.Run(0.2f);
		Assert.True(GameController.isGameover);
		Assert.Equal(130, PlayerPrefs.GetInt("time"));
	}

	[Fact]
	public void J08_TruckPedals()
	{
		Host.Level(2);
		CarController car = Host.Get<CarController>("Truck");
		Camera ui = Host.Get<Camera>("UiCamera");
		WheelCollider[] wheels = car.wheels.Select(w => w.GetComponent<WheelCollider>()).ToArray();
		// The UiCamera of scene 2 puts the gas pedal at screen x 730 and the brake at x 620. The
		// touches below are fed at these points, and the four-wheel-drive part reuses gas after
		// the reload.
		Vector2 gas = ui.WorldToScreenPoint(car.gas.transform.position), brake = ui.WorldToScreenPoint(car.breakpad.transform.position);
		Assert.Equal(730f, gas.x, 1);
		Assert.Equal(620f, brake.x, 1);
		// The idle pitch is read before the gas press, so the rise of 0.01 can be checked.
		float pitch = car.carIdle_audio.pitch;
		// Gas drives only wheels 2 and 3 with 300 torque, leaving 0 on wheels 0 and 1. It also
		// tilts the pedal to 80 degrees and raises the idle pitch by 0.01 in that frame.
		Host.Touch(gas, TouchPhase.Began);
		Assert.Equal(new[] { 0f, 0f, 300f, 300f }, wheels.Select(w => w.motorTorque));
		Assert.Equal(80f, car.gas.transform.localEulerAngles.z, 1);
		Assert.Equal(pitch + 0.01f, car.carIdle_audio.pitch, 3);
		Host.Touch(gas, TouchPhase.Ended);
		// The brake puts 100 brake torque on all four wheels.
		Host.Touch(brake, TouchPhase.Began);
		Assert.All(wheels, w => Assert.Equal(100f, w.brakeTorque));
		Host.Touch(brake, TouchPhase.Ended);
		// Reverse gives wheel 2 a motor torque of -300 and turns its pedal to 260 degrees.
		Host.Touch(ui.WorldToScreenPoint(car.Reverse.transform.position), TouchPhase.Began);
		Assert.Equal(-300f, wheels[2].motorTorque);
		Assert.Equal(260f, car.Reverse.transform.localEulerAngles.z, 1);
		// steer is written directly, and after a frame only wheels 0 and 1 take the 10-degree
		// steer angle.
		car.steer = 10;
		Player.Frame();
		Assert.Equal(new[] { 10f, 10f, 0f, 0f }, wheels.Select(w => w.steerAngle));
		// Four-wheel drive drives the front wheels too.
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		// With fourwheeldrive stored as 1, the reloaded truck also drives wheel 0 with 300 torque.
		Host.Load(2);
		Host.Touch(gas, TouchPhase.Began);
		Assert.Equal(300f, Host.Get<CarController>("Truck").wheels[0].GetComponent<WheelCollider>().motorTorque);
	}

	[Fact]
	public void J08_TruckChainHoldCrashAndTexture()
	{
		Host.Level(2);
		GameObject truck = Host.Get("Truck");
		CarController car = truck.GetComponent<CarController>();
		// The Animation component is added before the style is set to Chain, so the next frame
		// finds it and plays chainAnimation on a loop.
		Animation chain = truck.AddComponent<Animation>();
		car.SetStyleofvehicle = CarController.SetCarStyle.Chain;
		Player.Frame();
		Assert.True(chain.IsPlaying("chainAnimation"));
		Assert.Equal(WrapMode.Loop, chain["chainAnimation"].wrapMode);
		// Pausing the car puts 1800 brake torque on every wheel.
		car.Pause(true);
		Assert.All(car.wheels, w => Assert.Equal(1800f, w.GetComponent<WheelCollider>().brakeTorque));
		// ChangeTexture is expected to put the texture named after the chosen ControlsTexture
		// value on the gas pedal.
		car.CT = CarController.ControlsTexture.Excuvator;
		car.ChangeTexture();
		Assert.Equal("Excuvator", car.gas.GetComponent<Renderer>().material.mainTexture.name);
		// A box tagged Collider at (0, -100, 1) ends the game within one frame, which is the crash
		// path.
		Host.Box("rock", 0, -100, 1, "Collider");
		Player.Frame();
		Assert.True(GameController.isGameover);
	}

	[Fact]
	public void J09_SteeringWheelAndArrows()
	{
		Host.Level(2);
		Player.Run(2);
		CarController car = Host.Get<CarController>("Truck");
		Rotation wheel = Host.Get<Rotation>("SteeringWheel");
		Vector3 centre = Host.Get<Camera>("UiCamera").WorldToScreenPoint(wheel.transform.position);
		// A drag from 40 pixels above the wheel's centre to 40 pixels right of it is a quarter
		// turn clockwise. The wheel reads 270 degrees, which is -90 in Unity's 0 to 360 Euler
		// range, and steer is 90 divided by the car's divider.
		Input.mousePosition = centre + new Vector3(0, 40);
		Input.SetMouseButton(0, true);
		Player.Frame();
		Input.mousePosition = centre + new Vector3(40, 0);
		Player.Frame();
		Assert.Equal(90f / car.divider, car.steer, 3);
		Assert.Equal(270f, wheel.transform.localEulerAngles.z, 1);
		// Letting go returns steer to 0.
		Host.Release();
		Assert.Equal(0f, car.steer);
		// Gas held by a first finger while a second turns the wheel a quarter turn clockwise, then lifts.
		Touch gas = new Touch { position = Host.Get<Camera>("UiCamera").WorldToScreenPoint(car.gas.transform.position), phase = TouchPhase.Stationary };
		Input.SetTouches(gas, new Touch { position = centre + new Vector3(0, 40), phase = TouchPhase.Began, fingerId = 1 });
		Player.Frame();
		Input.SetTouches(gas, new Touch { position = centre + new Vector3(40, 0), phase = TouchPhase.Moved, fingerId = 1 });
		Player.Frame();
		Assert.Equal(90f / car.divider, car.steer, 3);
		Input.SetTouches(gas, new Touch { position = centre + new Vector3(40, 0), phase = TouchPhase.Ended, fingerId = 1 });
		Player.Frame();
		Assert.Equal(0f, car.steer);
		// With the wheel disabled, RotateArrow and BikeControl provide arrow steering for the same
		// car. Both arrow textures are one 100 by 80 texture.
		wheel.enabled = false;
		GameObject arrows = new GameObject("arrows");
		RotateArrow arrow = arrows.AddComponent<RotateArrow>();
		arrow.lefttex = arrow.Right = new Texture2D(100, 80);
		arrows.AddComponent<BikeControl>().car = car;
		Player.Frame();
		// The y is written as 480 - 385, which is 95 from the bottom. One touch there steers by a
		// tenth of maxSteer.
		Host.Touch(new Vector2(160, 480 - 385), TouchPhase.Began);
		Assert.Equal(0.1f * car.maxSteer, car.steer, 3);
	}

	[Fact]
	public void J10_SimpleVehicle()
	{
		Player.Reset();
		Camera camera = new GameObject("camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		GameObject car = new GameObject("car");
		car.AddComponent<Rigidbody>();
		wheels script = car.AddComponent<wheels>();
		script.hcamera = camera;
		// whels and tyres share the same four wheel transforms, so the collider checks below read
		// the wheels the script drives.
		script.whels = script.tyres = Enumerable.Range(0, 4).Select(i => new GameObject("wheel" + i).AddComponent<WheelCollider>().transform).ToArray();
		script.fdisk = new[] { new GameObject("disk0").transform, new GameObject("disk1").transform };
		// Each button is placed at x = name length - 7: Race at -3, Brake at -2, leftsteering at 5
		// and rightsteering at 6. Every button is therefore a separate tap target for the camera
		// at z -10.
		foreach (string button in new[] { "Race", "Brake", "leftsteering", "rightsteering" })
			Host.Box(button, button.Length - 7, 0);
		Player.Frame();
		WheelCollider[] colliders = script.whels.Select(w => w.GetComponent<WheelCollider>()).ToArray();
		// With no input, every wheel holds a brake torque of 50.
		Assert.All(colliders, c => Assert.Equal(50f, c.brakeTorque));
		// A tap on Race gives each wheel 10 motor torque and releases the brake.
		Host.Tap(GameObject.Find("Race"), camera);
		Assert.All(colliders, c => Assert.True(c.motorTorque == 10 && c.brakeTorque == 0));
		// Holding right steering for two frames turns wheels 2 and 3 by 6 degrees and the first
		// front disk to a yaw of 6. Wheels 0 and 1 stay at 0.
		Host.Press(GameObject.Find("rightsteering"), camera);
		Player.Frame();
		Assert.Equal(new[] { 0f, 0f, 6f, 6f }, colliders.Select(c => c.steerAngle));
		Assert.Equal(6f, script.fdisk[0].localEulerAngles.y, 1);
		Host.Release();
		Host.Press(GameObject.Find("leftsteering"), camera);
		Assert.Equal(-6f, colliders[3].steerAngle);
		// Released over empty space.
		Input.mousePosition = Vector3.zero;
		Host.Release();
		Assert.Equal(0f, colliders[3].steerAngle);
		// A tap on Brake cuts motor torque to 0 and puts the brake back at 50.
		Host.Tap(GameObject.Find("Brake"), camera);
		Assert.All(colliders, c => Assert.True(c.motorTorque == 0 && c.brakeTorque == 50));
	}

	[Fact]
	public void J11_Traffic()
	{
		Player.Reset();
		GameObject car = new GameObject("traffic");
		car.AddComponent<Rigidbody>().mass = 1200;
		TrafficCarController traffic = car.AddComponent<TrafficCarController>();
		traffic.wheels = traffic.tyre = Enumerable.Range(0, 4).Select(i => new GameObject("wheel" + i).AddComponent<WheelCollider>().transform).ToArray();
		traffic.enginePower = 500;
		// AreaforChangePAth of 2 is the reach used by the waypoint checks at the end. At z 39 the
		// car is 1 from A at z 40, and at z 1.5 it is 0.5 from B at z 1.
		traffic.AreaforChangePAth = 2;
		traffic.RightSensorlength = traffic.LeftSensorlength = 1;
		traffic.distancrFromBody = 2;
		traffic.RightAngle = traffic.LeftAngle = 30;
		traffic.target = new[] { new GameObject("A").transform, new GameObject("B").transform };
		traffic.target[0].position = new Vector3(0, 0, 40);
		traffic.target[1].position = new Vector3(0, 0, 1);
		WheelCollider wheel = traffic.wheels[0].GetComponent<WheelCollider>();
		// A box tagged Grass at (3.5, 0, 6.3) lies off to the right. Its tag lets the car keep
		// driving with 300 motor torque.
		GameObject side = Host.Box("side", 3.5f, 0, 6.3f, "Grass");
		Player.Frame();
		Assert.Equal(300f, wheel.motorTorque);
		// The same box untagged counts as an obstacle, so the car cuts motor torque to 0 and
		// brakes at 600. Deactivating the box restores 300.
		side.tag = "Untagged";
		Player.Frame();
		Assert.True(wheel.motorTorque == 0 && wheel.brakeTorque == 600);
		side.SetActive(false);
		Player.Frame();
		Assert.Equal(300f, wheel.motorTorque);
		// Within reach of waypoint A the index moves on to 1, and within reach of B it wraps back
		// to 0, so the route loops.
		car.transform.position = new Vector3(0, 0, 39);
		Player.Frame();
		Assert.Equal(1, traffic.waypoint);
		car.transform.position = new Vector3(0, 0, 1.5f);
		Player.Frame();
		Assert.Equal(0, traffic.waypoint);
	}

	/// <summary>
	/// Builds a tractor with TruckDetection in scene 2 and three tasks. Each task is a hidden tile,
	/// at x 70, 80 and 90 on y -110, parented to a task object, plus a trigger above it tagged
	/// CheckComplete1 to CheckComplete3. Only task 0 and its trigger start active, and watering
	/// tags the tiles Cultivate.
	/// </summary>
	static TruckDetection FarmTractor(bool watering)
	{
		Host.Level(2);
		GameObject tractor = Host.Box("Tractor", 50, -100);
		tractor.AddComponent<Rigidbody>();
		TruckDetection farm = tractor.AddComponent<TruckDetection>();
		farm.isForWatering = watering;
		farm.Btnhull = Host.Get("BtnHull");
		farm.Btnwater = Host.Get("BtnWater");
		farm.pointArrow = new GameObject("pointArrow");
		farm.TractorPostion = new GameObject("TractorPostion");
		farm.TractorPostion.transform.position = new Vector3(60, -100, 0);
		farm.HarvestingOver = new GameObject("HarvestingOver");
		farm.HarvestingOver.SetActive(false);
		farm.Tasks = new GameObject[3];
		farm.TriggerPostions = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			farm.Tasks[i] = new GameObject("Task" + i);
			GameObject tile = Host.Box("Tile" + i, 70 + 10 * i, -110, 0, watering ? "Cultivate" : "Untagged", farm.Tasks[i].transform);
			// The tile renderer starts off. The field-work test turns it on to mark the tile as
			// worked, and that is what lets the trigger advance the task.
			tile.AddComponent<MeshRenderer>().enabled = false;
			farm.TriggerPostions[i] = Host.Box("Check" + i, 70 + 10 * i, -100, 0, "CheckComplete" + (i + 1));
			farm.TriggerPostions[i].GetComponent<Collider>().isTrigger = true;
			farm.Tasks[i].SetActive(i == 0);
			farm.TriggerPostions[i].SetActive(i == 0);
		}
		return farm;
	}

	[Fact]
	public void J12_FieldWork()
	{
		TruckDetection farm = FarmTractor(false);
		// A TruckHarvest box under the tractor opens the mission dialog and shows BtnHull but
		// hides the arrow. It also snaps the tractor to TractorPostion at x 60 and makes it
		// kinematic.
		Host.Box("Equipment", 50, -102, 0, "TruckHarvest");
		Player.Frame();
		Assert.True(Host.Get("MissionDialoug").activeSelf && Host.Get("BtnHull").activeSelf && !farm.pointArrow.activeSelf);
		Assert.Equal(60f, farm.transform.position.x);
		Assert.True(farm.GetComponent<Rigidbody>().isKinematic);
		Host.Tap(Host.Get("okbtn"));
		// The tractor is released from kinematic within 2.1 seconds after ok.
		Player.Run(2.1f);
		Assert.False(farm.GetComponent<Rigidbody>().isKinematic);
		// For each task, entering its trigger while the tile is still hidden must not advance. The
		// tractor then moves out to x 50 so that it can enter again, the tile is marked rendered,
		// and re-entering shows the next task and trigger, or HarvestingOver after the third. The
		// mission sprites run Mission2, Mission3, Mission3.
		for (int i = 0; i < 3; i++)
		{
			farm.transform.position = new Vector3(70 + 10 * i, -100, 0);
			Player.Frame();
			Assert.False(i < 2 ? farm.Tasks[i + 1].activeSelf : farm.HarvestingOver.activeSelf);
			farm.transform.position = new Vector3(50, -100, 0);
			Player.Frame();
			farm.Tasks[i].GetComponentsInChildren<MeshRenderer>()[0].enabled = true;
			farm.transform.position = new Vector3(70 + 10 * i, -100, 0);
			Player.Frame();
			Assert.True(i < 2 ? farm.Tasks[i + 1].activeSelf && farm.TriggerPostions[i + 1].activeSelf : farm.HarvestingOver.activeSelf);
			Assert.Equal(i < 2 ? "Mission" + (i + 2) : "Mission3", Host.Get<SpriteRenderer>("MissionDialoug").sprite.name);
			Host.Tap(Host.Get("okbtn"));
		}
		// A HarvestOver box under the tractor ends the game and freezes the tractor.
		Host.Box("Over", 90, -102, 0, "HarvestOver");
		Player.Frame();
		Assert.True(GameController.isGameover && farm.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void J12_Watering()
	{
		TruckDetection farm = FarmTractor(true);
		Host.Box("Equipment", 50, -102, 0, "TruckHarvest");
		Player.Frame();
		// The watering variant shows BtnWater in place of BtnHull.
		Assert.True(Host.Get("BtnWater").activeSelf && !Host.Get("BtnHull").activeSelf);
		Host.Tap(Host.Get("okbtn"));
		// The first tile becomes a trigger with a Cultivate script and a Watered material, so
		// water can hit it.
		GameObject tile = farm.Tasks[0].GetComponentsInChildren<BoxCollider>()[0].gameObject;
		tile.GetComponent<Collider>().isTrigger = true;
		Cultivate cultivate = tile.AddComponent<Cultivate>();
		cultivate.Watered = new Material();
		// Driving into the trigger before the tile is watered does not advance to task 1.
		farm.transform.position = new Vector3(70, -100, 0);
		Player.Frame();
		Assert.False(farm.Tasks[1].activeSelf);
		// A Watering box with a rigidbody on the tile retags it changed, shows its renderer and
		// gives it the Watered material, the same instance.
		GameObject water = Host.Box("Water", 70, -110, 0, "Watering");
		water.AddComponent<Rigidbody>();
		Player.Frame();
		Assert.True(tile.tag == "changed" && tile.GetComponent<MeshRenderer>().enabled);
		Assert.Same(cultivate.Watered, tile.GetComponent<MeshRenderer>().material);
		// Leaving and re-entering the trigger now advances to task 1, because the tile is
		// rendered.
		farm.transform.position = new Vector3(50, -100, 0);
		Player.Frame();
		farm.transform.position = new Vector3(70, -100, 0);
		Player.Frame();
		Assert.True(farm.Tasks[1].activeSelf);
	}

	[Fact]
	public void J12_PloughCropsRollerAndTruckOver()
	{
		Host.Level(2);
		// A hidden trigger tile with Cultivate, overlapped by a Hull box tagged Cultivate, is
		// shown within one second of play.
		GameObject tile = Host.Box("Tile", 50, 0);
		tile.GetComponent<Collider>().isTrigger = true;
		tile.AddComponent<MeshRenderer>().enabled = false;
		tile.AddComponent<Cultivate>();
		GameObject hull = Host.Box("Hull", 50, 0, 0, "Cultivate");
		hull.AddComponent<Rigidbody>();
		// The cutter with CropHarvesting overlaps a Wheat trigger at z 0.5 and is expected to
		// deactivate it.
		GameObject cutter = Host.Box("Cutter", 60, 0);
		cutter.AddComponent<Rigidbody>();
		cutter.AddComponent<CropHarvesting>();
		GameObject wheat = Host.Box("Wheat", 60, 0, 0.5f, "Wheat");
		wheat.GetComponent<Collider>().isTrigger = true;
		HarvestRoller roller = new GameObject("roller").AddComponent<HarvestRoller>();
		roller.Roller = new GameObject("Roller");
		// After one second the tile shows, the wheat is gone and the roller is at 90 degrees on x.
		Player.Run(1);
		Assert.True(tile.GetComponent<MeshRenderer>().enabled);
		Assert.False(wheat.activeSelf);
		Assert.Equal(90f, roller.Roller.transform.localEulerAngles.x, 0);
		// A TruckOver box under a tractor with TruckDetection ends the game, hides the marker and
		// makes the tractor kinematic.
		GameObject tractor = Host.Box("Tractor", 80, 0);
		tractor.AddComponent<Rigidbody>();
		tractor.AddComponent<TruckDetection>();
		GameObject over = Host.Box("Over", 80, -2, 0, "TruckOver");
		Player.Frame();
		Assert.True(GameController.isGameover && !over.activeSelf && tractor.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void J13_Harvester()
	{
		Host.Level(2);
		GameObject harvester = Host.Box("Harvester", 50, -100);
		harvester.AddComponent<Rigidbody>();
		HarvesterDetection detection = harvester.AddComponent<HarvesterDetection>();
		detection.FieldsToCrop = new GameObject("Fields");
		GameObject field = new GameObject("Field");
		field.transform.parent = detection.FieldsToCrop.transform;
		// Seven GameObject fields are set by reflection, each to a new object named like the
		// field.
		foreach (string name in new[] { "PointArrow", "OverParking", "Dumper", "StartPostion", "EndPostion", "CropParticles", "InsideHump" })
			typeof(HarvesterDetection).GetField(name).SetValue(detection, new GameObject(name));
		detection.OverParking.SetActive(false);
		detection.Dumper.SetActive(false);
		detection.CropParticles.SetActive(false);
		detection.BtnHarvest = Host.Get("BtnHarvest");
		detection.StartPostion.transform.position = new Vector3(60, -100, 0);
		detection.EndPostion.transform.position = new Vector3(70, -100, 0);
		// The TruckHarvest spot hides itself and the arrow, and shows OverParking, the Dumper and
		// BtnHarvest. It also snaps the harvester to StartPostion at x 60, above the TruckOver box
		// placed at (60, -102).
		GameObject spot = Host.Box("Spot", 50, -102, 0, "TruckHarvest");
		GameObject over = Host.Box("Over", 60, -102, 0, "TruckOver");
		Player.Frame();
		Assert.True(!spot.activeSelf && !detection.PointArrow.activeSelf && detection.OverParking.activeSelf && detection.Dumper.activeSelf && detection.BtnHarvest.activeSelf);
		Assert.Equal(60f, harvester.transform.position.x);
		// While a field under FieldsToCrop is still active, the next frame leaves the TruckOver
		// marker in place.
		Player.Frame();
		Assert.True(over.activeSelf);
		// With its only field deactivated, the next frame hides the marker, starts the crop
		// particles, freezes the harvester and moves it to EndPostion at x 70.
		field.SetActive(false);
		Player.Frame();
		Assert.True(!over.activeSelf && detection.CropParticles.activeSelf && harvester.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(70f, harvester.transform.position.x);
		// The game ends between 2.9 and 3.1 seconds after that, and the crop particles turn off.
		Player.Run(2.9f);
		Assert.False(GameController.isGameover);
		Player.Run(0.2f);
		Assert.True(GameController.isGameover && !detection.CropParticles.activeSelf);
	}

	[Fact]
	public void J14_Parking()
	{
		Host.Level(2);
		// A first frame with the truck where the scene put it must not end the game.
		Player.Frame();
		Assert.False(GameController.isGameover);
		// With the truck moved to (0, -100, 30), one frame hides the Parking object, freezes the
		// truck and ends the game.
		Host.Get("Truck").transform.position = new Vector3(0, -100, 30);
		Player.Frame();
		Assert.False(Host.Get("Parking").activeSelf);
		Assert.True(Host.Get<Rigidbody>("Truck").isKinematic && GameController.isGameover);
	}

	[Fact]
	public void J15_FireFighting()
	{
		Host.Level(2);
		GameObject fire = Host.Box("Fire", 50, 0, 0, "Fire");
		ParticleSettings settings = fire.AddComponent<ParticleSettings>();
		// The flame emitter starts at a max size of 0.02 and the smoke at 0.009.
		settings.Pe = new[] { new GameObject("flames").AddComponent<ParticleEmitter>(), new GameObject("smoke").AddComponent<ParticleEmitter>() };
		settings.Pe[0].maxSize = 0.02f;
		settings.Pe[1].maxSize = 0.009f;
		settings.water = new GameObject("water");
		settings.waterBtn = Host.Get("BtnWater");
		settings.waterBtn.SetActive(true);
		GameObject hose = new GameObject("hose");
		hose.AddComponent<WaterManager>();
		Player.Frame();
		// A single particle hit on the fire object takes 0.009 off both sizes: 0.02 becomes 0.011
		// and 0.009 becomes 0.
		hose.SendMessage("OnParticleCollision", fire);
		Assert.Equal(0.011f, settings.Pe[0].maxSize, 4);
		Assert.Equal(0f, settings.Pe[1].maxSize);
		// Once the fire is out, the next frame ends the game and hides the water and its button.
		Player.Frame();
		Assert.True(GameController.isGameover && !settings.water.activeSelf && !settings.waterBtn.activeSelf);
	}

	[Fact]
	public void J15_Fighter()
	{
		Player.Reset();
		GameObject fighter = new GameObject("fighter");
		fighter.AddComponent<CharacterController>();
		Joystick stick = fighter.AddComponent<Joystick>();
		// The joystick area is the 200 by 200 square at the screen origin, so the press at (100,
		// 100) starts at its centre.
		stick.area = new Rect(0, 0, 200, 200);
		figherController controller = fighter.AddComponent<figherController>();
		controller.myjoystick = stick;
		controller.speed = 3;
		controller.InsideCamera = new GameObject("InsideCamera").transform;
		foreach (string name in new[] { "ventDoor", "woodDoor", "smoke", "pauseBtn" })
			typeof(figherController).GetField(name).SetValue(controller, new GameObject(name));
		controller.smoke.SetActive(false);
		controller.fire = Host.Box("fireZone", 0, 50);
		controller.fire.GetComponent<Collider>().enabled = false;
		GameObject ground = Host.Box("ground", 0, -1.5f);
		ground.transform.localScale = new Vector3(100, 1, 100);
		Input.mousePosition = new Vector3(100, 100);
		Input.SetMouseButton(0, true);
		Player.Frame();
		// Dragging straight up for one second moves the fighter forward to about z 6, and the
		// ground box keeps y at 0.
		Input.mousePosition = new Vector3(100, 260);
		Player.Run(1);
		Assert.Equal(6f, fighter.transform.position.z, 1);
		Assert.Equal(0f, fighter.transform.position.y);
		// Dragging to the right for half a second turns the fighter to a yaw of about 60.
		Input.mousePosition = new Vector3(195, 100);
		Player.Run(0.5f);
		Assert.Equal(60f, fighter.transform.localEulerAngles.y, 1);
		Input.SetMouseButton(0, false);
		// A fence and a vent are placed at the fighter's position. One frame knocks the fence
		// loose with a speed of 40, spawns a broken door, hides the vent door and the vent, shows
		// smoke and enables the fire collider.
		GameObject fence = Host.Box("fence", fighter.transform.position.x, 0, fighter.transform.position.z, "fence");
		fence.GetComponent<Collider>().isTrigger = true;
		fence.AddComponent<Rigidbody>().isKinematic = true;
		GameObject vent = Host.Box("vent", fighter.transform.position.x, 0, fighter.transform.position.z, "vent");
		vent.GetComponent<Collider>().isTrigger = true;
		Player.Frame();
		Assert.False(fence.GetComponent<Collider>().isTrigger || fence.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(40f, fence.GetComponent<Rigidbody>().velocity.magnitude, 2);
		Assert.True(GameObject.Find("brokenDoor(Clone)") && !controller.ventDoor.activeSelf && controller.smoke.activeSelf && controller.fire.GetComponent<Collider>().enabled && !vent.activeSelf);
		Player.Run(3.1f);
		// A destroyed object compares false in Unity, so this checks the fence is removed within
		// 3.1 seconds.
		Assert.False(fence);
		Player.Run(3);
		// Three seconds later the pause button is hidden.
		Assert.False(controller.pauseBtn.activeSelf);
		// With the ground gone, the fighter falls to about y -5 within half a second.
		ground.SetActive(false);
		Player.Run(0.5f);
		Assert.Equal(-5f, fighter.transform.position.y, 1);
	}

	[Fact]
	public void J16_SnowPlough()
	{
		Player.Reset();
		GameObject plough = new GameObject("plough");
		plough.tag = "ploughtruck";
		GameObject heap = new GameObject("heap");
		heap.transform.position = new Vector3(20, 0, 0);
		// The heap starts at x 20, out of range, with a y scale of 5.
		heap.transform.localScale = new Vector3(1, 5, 1);
		heap.AddComponent<Rigidbody>();
		heap.AddComponent<SnowHeap>();
		distanceActivateBar bar = plough.AddComponent<distanceActivateBar>();
		bar.heap = heap.transform;
		bar.Bars = new GameObject("Bars");
		// Out of range, the heap stays kinematic and the bars stay hidden.
		Player.Frame();
		Assert.True(heap.GetComponent<Rigidbody>().isKinematic && !bar.Bars.activeSelf);
		// At x 10 with a y scale of 3, the next frame shows the y scale back at 5, the heap
		// dynamic and the bars shown.
		heap.transform.localScale = new Vector3(1, 3, 1);
		heap.transform.position = new Vector3(10, 0, 0);
		Player.Frame();
		Assert.Equal(5f, heap.transform.localScale.y);
		Assert.True(!heap.GetComponent<Rigidbody>().isKinematic && bar.Bars.activeSelf);
	}

	[Fact]
	public void J17_Towing()
	{
		Player.Reset();
		GameObject truck = new GameObject("truck");
		truck.AddComponent<Rigidbody>();
		// The truck's hook, tagged TruckAnchor, sits at the origin, and the car's anchor, tagged
		// CarAnchor, starts 20 ahead of it.
		Host.Box("hook", 0, 0, 0, "TruckAnchor", truck.transform);
		GameObject car = new GameObject("car");
		car.transform.position = new Vector3(0, 0, 20);
		car.AddComponent<Rigidbody>().isKinematic = true;
		Host.Box("carAnchor", 0, 0, 20, "CarAnchor", car.transform);
		Toejoint tow = car.AddComponent<Toejoint>();
		foreach (string name in new[] { "backWheels", "SideCamera", "cameraPoint" })
			typeof(Toejoint).GetField(name).SetValue(tow, new GameObject(name));
		tow.AnchorPoint = new GameObject("AnchorPoint").transform;
		tow.SideCamera.SetActive(false);
		// The trigger tagged side at z 10 switches the side camera. A frame runs first so that the
		// car starts outside it.
		GameObject zone = Host.Box("zone", 0, 0, 10, "side");
		zone.GetComponent<Collider>().isTrigger = true;
		zone.AddComponent<SideCamActive>().sideCam = tow.SideCamera;
		Player.Frame();
		// Moving the car into the zone shows the side camera, and moving it to z 5 hides it again.
		car.transform.position = new Vector3(0, 0, 10);
		Player.Frame();
		Assert.True(tow.SideCamera.activeSelf);
		car.transform.position = new Vector3(0, 0, 5);
		Player.Frame();
		Assert.False(tow.SideCamera.activeSelf);
		// When the anchors meet at the origin, within 0.1 seconds the truck gets exactly one
		// CharacterJoint to the car's rigidbody. Its twist limits are 30 and -30 and its swing
		// limit is 30.
		car.transform.position = Vector3.zero;
		Player.Run(0.1f);
		CharacterJoint joint = Assert.Single(truck.GetComponents<CharacterJoint>());
		Assert.Same(car.GetComponent<Rigidbody>(), joint.connectedBody);
		Assert.Equal(new[] { 30f, -30f, 30f }, new[] { joint.highTwistLimit.limit, joint.lowTwistLimit.limit, joint.swing1Limit.limit });
		// The Toejoint script and its AnchorPoint are destroyed, and Unity's destroyed-object
		// comparison makes them false. The back wheels and camera point are hidden.
		Assert.False(tow || tow.AnchorPoint || tow.backWheels.activeSelf || tow.cameraPoint.activeSelf);
	}

	[Fact]
	public void J18_Crane()
	{
		Player.Reset();
		GameObject load = new GameObject("load");
		// The load starts 5 above the loadParking box at the origin and is tilted 20 degrees on z.
		load.transform.position = new Vector3(0, 5, 0);
		load.transform.rotation = Quaternion.Euler(0, 0, 20);
		load.AddComponent<Rigidbody>();
		cranehandler crane = load.AddComponent<cranehandler>();
		crane.Hcamera = new GameObject("camera").AddComponent<Camera>();
		crane.pickParking = new GameObject("pick");
		crane.dropParking = new GameObject("drop");
		crane.dropParking.SetActive(false);
		Host.Box("loadParking", 0, 0);
		// One frame hides the pick spot, shows the drop spot, freezes all of the load's motion and
		// levels its tilt to 0.
		Player.Frame();
		Assert.True(!crane.pickParking.activeSelf && crane.dropParking.activeSelf);
		Assert.Equal(RigidbodyConstraints.FreezeAll, load.GetComponent<Rigidbody>().constraints);
		Assert.Equal(0f, load.transform.localEulerAngles.z);
		// Reactivating pickParking by hand keeps it active after the next frame.
		crane.pickParking.SetActive(true);
		Player.Frame();
		Assert.True(crane.pickParking.activeSelf);
	}

	[Fact]
	public void J19_VehicleSwitch()
	{
		Player.Reset();
		SmoothFollow follow = new GameObject("MainCamera").AddComponent<SmoothFollow>();
		VehicleManager manager = new GameObject("manager").AddComponent<VehicleManager>();
		GameObject first = new GameObject("first"), second = new GameObject("second");
		second.transform.position = new Vector3(50, 0, 0);
		second.SetActive(false);
		// The second vehicle starts inactive at x 50, and VehiclesToDrive is 1.
		manager.SequenceOfVehicle = new[] { first, second };
		manager.VehiclesToDrive = 1;
		Player.Frame();
		// EnableNextVehicle swaps the active vehicle to the second and points SmoothFollow at it.
		manager.EnableNextVehicle();
		Assert.True(!first.activeSelf && second.activeSelf);
		Assert.Same(second.transform, follow.target);
		// After 3 seconds the follow camera has caught up to about x 50.
		Player.Run(3);
		Assert.Equal(50f, follow.transform.position.x, 0);
		// DisableAndEnable turns off its first argument, turns on its second and retargets the
		// camera to the second.
		manager.DisableAndEnable(second, first);
		Assert.True(first.activeSelf && !second.activeSelf);
		Assert.Same(first.transform, follow.target);
	}

	[Fact]
	public void J20_IntroCamerasAndCounter()
	{
		Player.Reset();
		FallingStone stone = new GameObject("stone").AddComponent<FallingStone>();
		stone.fallingObject = new GameObject("rock");
		// Four cameras, in order: fall, main, second and UI.
		Camera[] cameras = Enumerable.Range(0, 4).Select(i => new GameObject("camera" + i).AddComponent<Camera>()).ToArray();
		stone.fallCamera = cameras[0];
		stone.mainCamera = cameras[1];
		stone.secondCamera = cameras[2];
		stone.uiCamera = cameras[3];
		Counter counter = new GameObject("counter").AddComponent<Counter>();
		counter.SecondsDisplay = counter.gameObject.AddComponent<TextMesh>();
		counter.delaytime = 3;
		Player.Frame();
		// Complete is set by the test after the first frame, and the counter must clear it when it
		// finishes. Only the fall camera is enabled at this point.
		Counter.Complete = true;
		Assert.Equal(new[] { true, false, false, false }, cameras.Select(c => c.enabled));
		// With a delay time of 3, the counter reads 2 at 2.5 seconds and is hidden with Complete
		// cleared by 3.1.
		Player.Run(2.5f);
		Assert.Equal("2", counter.SecondsDisplay.text);
		Player.Run(0.6f);
		Assert.False(counter.gameObject.activeSelf || Counter.Complete);
		// The stone survives to 10.9 seconds in all (2.5 + 0.6 + 7.8) and is destroyed by 11.1.
		// The fall camera then goes off, the other three come on, and the rock has fallen to about
		// z -3.6.
		Player.Run(7.8f);
		Assert.True(stone && cameras[0].enabled);
		Player.Run(0.2f);
		Assert.False(stone);
		Assert.Equal(new[] { false, true, true, true }, cameras.Select(c => c.enabled));
		Assert.Equal(-3.6f, stone.fallingObject.transform.position.z, 1);
	}

	[Fact]
	public void J20_CameraControlRearLookAtAndLights()
	{
		Player.Reset();
		// Editor platform, so the mouse drives the tilt. The Android part below switches it to
		// touches.
		Application.platform = RuntimePlatform.WindowsEditor;
		CameraControl tilt = new GameObject("tilt").AddComponent<CameraControl>();
		RearLookAt rear = new GameObject("rear").AddComponent<RearLookAt>();
		rear.target = new GameObject("target").transform;
		rear.target.position = new Vector3(0, 0, 5);
		LightEnabled lights = new GameObject("camera").AddComponent<LightEnabled>();
		lights.gameObject.AddComponent<Camera>();
		lights.reverseLight = new[] { new GameObject("light").AddComponent<Light>() };
		Player.Frame();
		// The reverse light starts off, and the rear view faces directly away from a target 5
		// ahead.
		Assert.False(lights.reverseLight[0].enabled);
		Assert.Equal(-1f, rear.transform.forward.z, 3);
		// The button is pressed at y 240, and each move sets the tilt from there. At 230 the tilt
		// is 10, at 140 it is 20, and at 340 it is 341, which is -19 in Unity's 0 to 360 Euler
		// range.
		Input.mousePosition = new Vector3(400, 240);
		Input.SetMouseButton(0, true);
		Player.Frame();
		foreach (var (y, angle) in new[] { (230f, 10f), (140f, 20f), (340f, 341f) })
		{
			Input.mousePosition = new Vector3(400, y);
			Player.Frame();
			Assert.Equal(angle, tilt.transform.localEulerAngles.x, 1);
		}
		// A new press keeps the downward tilt, and so does a new touch on a phone.
		Host.Release();
		Input.SetMouseButton(0, true);
		Player.Frame();
		Assert.Equal(341f, tilt.transform.localEulerAngles.x, 1);
		Host.Release();
		// On Android a touch dragged 10 up and lifted, followed by a new touch, leaves the tilt at
		// 351.
		Application.platform = RuntimePlatform.Android;
		Host.Touch(new Vector2(400, 240), TouchPhase.Began);
		Host.Touch(new Vector2(400, 250), TouchPhase.Moved);
		Host.Touch(new Vector2(400, 250), TouchPhase.Ended);
		Host.Touch(new Vector2(400, 240), TouchPhase.Began);
		Assert.Equal(351f, tilt.transform.localEulerAngles.x, 1);
		// After 6 seconds, a reverse light switched on by hand stays on through the next frame.
		Player.Run(6);
		lights.reverseLight[0].enabled = true;
		Player.Frame();
		Assert.True(lights.reverseLight[0].enabled);
	}

	[Fact]
	public void J21_SceneMotion()
	{
		Host.Level(2);
		TextMesh help = Host.Get<TextMesh>("help");
		GameObject spinner = new GameObject("spinner"), fan = new GameObject("fan"), plane = new GameObject("plane");
		spinner.AddComponent<rotate>();
		fan.AddComponent<FanRotate>();
		plane.transform.position = new Vector3(0, 0, -10);
		Arrow arrow = new GameObject("arrow").AddComponent<Arrow>();
		arrow.arrow = plane.transform;
		direction tracker = new GameObject("tracker").AddComponent<direction>();
		tracker.point = plane.transform;
		PlaneAimation aim = new GameObject("aim").AddComponent<PlaneAimation>();
		aim.AirPlane = plane;
		Lights dipper = new GameObject("dipper").AddComponent<Lights>();
		dipper.light = new GameObject("beam");
		// With a dipper delay of 1, the beam blinks once a second. It is on at 0.5 seconds, off at
		// 1.5 and on again at 2.5.
		dipper.DipperDelay = 1;
		Player.Run(0.5f);
		// After half a second the spinner's yaw is 10, and the fan's roll is 5 * 495 / 60 = 41.25.
		// The arrow and aim both face the plane at z -10.
		Assert.Equal(10f, spinner.transform.localEulerAngles.y, 0);
		Assert.Equal(5 * 495 / 60f, fan.transform.localEulerAngles.z, 1);
		Assert.Equal(-1f, arrow.transform.forward.z, 3);
		Assert.Equal(-1f, aim.transform.forward.z, 3);
		Assert.True(dipper.light.activeSelf);
		// StartsWith checks that the full help sentence begins with the visible text, so the
		// sentence is typed out, with 3 to 5 characters shown by half a second.
		Assert.InRange(help.text.Length, 3, 5);
		Assert.StartsWith(help.text, "Truck is full drive it to supply milk \nand park it.");
		GameObject ahead = new GameObject("ahead");
		ahead.transform.position = new Vector3(0, 0, 10);
		// changeArrow retargets the tracker to a point ahead, and it faces +z within one second.
		tracker.changeArrow(ahead.transform);
		Player.Run(1);
		Assert.Equal(1f, tracker.transform.forward.z, 1);
		Assert.False(dipper.light.activeSelf);
		Player.Run(1);
		Assert.True(dipper.light.activeSelf);
		// The help text hides by 7.6 seconds in all.
		Player.Run(5.1f);
		Assert.False(Host.Get("help").activeSelf);
	}

	[Fact]
	public void J22_ScreenFitting()
	{
		Player.Reset();
		// With a width of 960, the fitting scripts scale x values by 1.2, as getX(400) = 480
		// shows.
		Screen.width = 960;
		GameObject camera = new GameObject("camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject sprite = new GameObject("sprite");
		sprite.transform.position = new Vector3(10, 2, 0);
		sprite.transform.localScale = new Vector3(2, 1, 1);
		sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<MultiresolutionObject>();
		GameObject background = new GameObject("background");
		background.tag = "bg1";
		GUITexture texture = background.AddComponent<GUITexture>();
		background.AddComponent<CarSelectionSceneMultiresolution>();
		new GameObject("brake").AddComponent<Handbrake>().Handbrakes = new Texture2D(64, 32);
		ParticleSystem particles = new GameObject("particles").AddComponent<ParticleSystem>();
		particles.gameObject.AddComponent<spaceparticles>();
		Player.Frame();
		// The sprite's x moves from 10 to 12 and its x scale from 2 to 2.4, both times 1.2, while
		// y is left alone.
		Assert.Equal(new Vector3(12, 2, 0).ToString(), sprite.transform.position.ToString());
		Assert.Equal(2.4f, sprite.transform.localScale.x, 3);
		// The bg1 background is inset to cover the screen, centred on its position.
		Assert.Equal(new Rect(-480, -240, 960, 480).ToString(), texture.pixelInset.ToString());
		Assert.Equal(480f, oldUtil.Utils.getX(400));
		// percY(120) returns 120, so vertical values are not scaled here.
		Assert.Equal(120f, oldUtil.Utils.percY(120));
		// A GUI click at (20, 70) is expected to switch the particle system to world simulation
		// space.
		Host.Click(20, 70);
		Assert.Equal(ParticleSystemSimulationSpace.World, particles.simulationSpace);
	}

	[Fact]
	public void J23_Dialogs()
	{
		Player.Reset();
		List<string> raised = new List<string>();
		GuiHost host = new GameObject("gui").AddComponent<GuiHost>();
		// Press puts one dialog's OnGUI on the GuiHost and clicks 5 pixels inside the given
		// top-left corner, in GUI coordinates with y counted from the top.
		void Press(System.Action gui, float x, float y)
		{
			host.gui = gui;
			Host.Click(x + 5, y + 5);
		}
		ConfirmationExitDialog exit = new ConfirmationExitDialog();
		exit.Exit_Button_Yes_OnClick += () => raised.Add("exit yes");
		exit.Exit_Button_No_OnClick += () => raised.Add("exit no");
		exit.Show();
		Press(exit.OnGUI, 240, 270);
		Press(exit.OnGUI, 430, 270);
		ConfirmationRestartDialog restart = new ConfirmationRestartDialog();
		restart.Restart_Button_Yes_OnClick += () => raised.Add("restart yes");
		restart.Restart_Button_No_OnClick += () => raised.Add("restart no");
		restart.Show();
		Press(restart.OnGUI, 245, 270);
		Press(restart.OnGUI, 430, 270);
		GamePauseDialog pause = new GamePauseDialog();
		pause.Button_MainMenu_OnClick += () => raised.Add("pause menu");
		pause.Button_Restart_OnClick += () => raised.Add("pause restart");
		pause.Button_Resume_OnClick += () => raised.Add("pause resume");
		pause.Show();
		Press(pause.OnGUI, 205, 240);
		Press(pause.OnGUI, 335, 240);
		Press(pause.OnGUI, 470, 240);
		RateUsDialog rate = new RateUsDialog();
		rate.RateUs_Button_Sure_OnClick += () => raised.Add("rate sure");
		rate.RateUs_Button_Later_OnClick += () => raised.Add("rate later");
		rate.Show();
		Press(rate.OnGUI, 230, 270);
		Press(rate.OnGUI, 420, 270);
		UnlockCarDialog unlock = new UnlockCarDialog();
		unlock.UnlockCar_Yes_OnClick += () => raised.Add("unlock yes");
		unlock.UnlockCar_No_OnClick += () => raised.Add("unlock no");
		unlock.Show();
		Press(unlock.OnGUI, 450, 270);
		Press(unlock.OnGUI, 240, 270);
		NoCoinsDialog coins = new NoCoinsDialog();
		coins.NoCoins_Button_Morecoins_OnClick += () => raised.Add("coins more");
		coins.NoCoins_Button_Later_OnClick += () => raised.Add("coins later");
		coins.Show();
		Press(coins.OnGUI, 440, 305);
		Press(coins.OnGUI, 210, 305);
		control_help help = new control_help();
		help.button_k += () => raised.Add("help ok");
		help.showed();
		Press(help.OnGUI, 450, 305);
		LevelLockedDialog locked = new LevelLockedDialog();
		locked.sound_click += () => raised.Add("locked ok");
		locked.Show();
		Press(locked.OnGUI, 350, 280);
		NotEnoughCashDialog cash = new NotEnoughCashDialog();
		cash.NoCash_Button_Ok_OnClick += () => raised.Add("cash ok");
		cash.Show();
		Press(cash.OnGUI, 340, 260);
		NotEnoughCoinsDialog notEnough = new NotEnoughCoinsDialog();
		notEnough.Show();
		Press(notEnough.OnGUI, 340, 305);
		// Each click raises only its own handler, in click order. NotEnoughCoinsDialog has no
		// handler, so it adds nothing.
		Assert.Equal(new[] { "exit yes", "exit no", "restart yes", "restart no", "pause menu", "pause restart", "pause resume", "rate sure", "rate later",
			"unlock yes", "unlock no", "coins more", "coins later", "help ok", "locked ok", "cash ok" }, raised);
		// After their one OK button, the locked, cash and not-enough dialogs have hidden
		// themselves. The exit, pause and rate dialogs are still shown after a click.
		Assert.False(locked.isShown || cash.isShown || notEnough.isShown);
		Assert.True(exit.isShown && pause.isShown && rate.isShown);
	}

	[Fact]
	public void J23_GameOverDialog()
	{
		Player.Reset();
		List<string> raised = new List<string>();
		GameOverDialog over = new GameOverDialog();
		over.Audio_Star += () => raised.Add("star");
		over.Button_MainMenu_OnClick += () => raised.Add("menu");
		over.Button_Next_OnClick += () => raised.Add("next");
		over.Button_Restart_OnClick += () => raised.Add("restart");
		over.Leader_board += () => raised.Add("leaderboard");
		GuiHost host = new GameObject("gui").AddComponent<GuiHost>();
		host.gui = over.OnGUI;
		over.Show(1, 2);
		// 120 frames with the dialog's Update let its star sequence finish, which raises the star
		// sound twice.
		for (int i = 0; i < 120; i++)
		{
			Player.Frame();
			over.Update();
		}
		// Four clicks on the finished dialog raise menu, next, restart and leaderboard.
		foreach (var (x, y) in new[] { (197f, 320f), (472f, 320f), (335f, 320f), (330f, 240f) })
			Host.Click(x + 5, y + 5);
		// After Show(0, 0), the clicks at x 495 and 480 together raise only one more restart.
		over.Show(0, 0);
		Host.Click(495, 325);
		Host.Click(480, 325);
		Assert.Equal(new[] { "star", "star", "menu", "next", "restart", "leaderboard", "restart" }, raised);
	}

	[Fact]
	public void J24_Banner()
	{
		Player.Reset();
		// The plugin flag is cleared, so the banner starts uninitialized.
		PluginsInitialization.isPluginInitialized = false;
		GameObject g = new GameObject("banner");
		// The object is inactive while the Banner is added, so its enable handling runs only when
		// the test activates it.
		g.SetActive(false);
		Banner banner = g.AddComponent<Banner>();
		banner.isBanner = true;
		// Before the plugins are initialized, enabling the banner prints nothing.
		Assert.Equal("", Host.Printed(() => g.SetActive(true)));
		g.SetActive(false);
		// After PluginsInitialization has run a frame, enabling shows the banner, and with
		// isBanner false it hides it instead.
		new GameObject("plugins").AddComponent<PluginsInitialization>();
		Player.Frame();
		Assert.Equal("ConsoliAds ShowBanner 0", Host.Printed(() => g.SetActive(true)).Trim());
		banner.isBanner = false;
		g.SetActive(false);
		Assert.Equal("ConsoliAds HideBanner", Host.Printed(() => g.SetActive(true)).Trim());
	}

	[Fact]
	public void J25_StoredDeflateBlock()
	{
		// The 22 bytes are written as one uncompressed block with the final flag set, so
		// DeflateStream stops after it. The 64-byte buffer holds the bytes plus the block's five
		// header bytes.
		byte[] data = System.Text.Encoding.ASCII.GetBytes("a stored deflate block");
		byte[] written = new byte[64];
		OutputBuffer output = new OutputBuffer(written);
		new CopyEncoder().GetBlock(new DeflateInput { Buffer = data, Count = data.Length }, output, true);
		MemoryStream read = new MemoryStream();
		// Only BytesWritten bytes are read back, and they must inflate to the same 22 bytes.
		new DeflateStream(new MemoryStream(written, 0, output.BytesWritten), CompressionMode.Decompress).CopyTo(read);
		Assert.Equal(data, read.ToArray());
	}

	[Fact]
	public void J26_SensorsAndGizmos()
	{
		Player.Reset();
		RaycastHiter sensor = new GameObject("sensor").AddComponent<RaycastHiter>();
		sensor.SensorLength = 10;
		Host.Box("wall", 0, 0, 5);
		GameObject moving = new GameObject("moving");
		// A velocity of (3, 4, 0) has magnitude 5, the same number as the wall's distance from the
		// sensor, so the 5 check passes whichever of the two prints it.
		moving.AddComponent<Rigidbody>().velocity = new Vector3(3, 4, 0);
		moving.AddComponent<distance>();
		GameObject bag = Host.Box("bag", 20, 0, 0, "bag");
		bag.AddComponent<Rigidbody>();
		// The sack with the logger overlaps the bag box 0.5 behind it. The carriage returns are
		// stripped so the two-line check also matches Windows line endings.
		Host.Box("sack", 20, 0, 0.5f).AddComponent<CollisionLogger>();
		string printed = Host.Printed(Player.Frame);
		Assert.Contains("wall", printed);
		Assert.Contains("5", printed);
		Assert.Contains("collision\nboxxxed", printed.Replace("\r", ""));
		PathShow path = new GameObject("path").AddComponent<PathShow>();
		for (int i = 0; i < 3; i++)
			new GameObject("point" + i).transform.parent = path.transform;
		path.SendMessage("OnDrawGizmos");
		// Sending OnDrawGizmos fills AllPaths with four entries, one more than the three children.
		Assert.Equal(4, path.AllPaths.Length);
		new GameObject("gizmo").AddComponent<GizmoObject>().SendMessage("OnDrawGizmos");
		// Instance returns the same object on each read, and its distanceFromBody is 2.6.
		Assert.Same(RaycastValues.Instance, RaycastValues.Instance);
		Assert.Equal(2.6f, RaycastValues.Instance.distanceFromBody);
	}
}
