// The host's part of the game's scenes, which are engine files and are not written here: each level's
// objects, with the game's scripts on them, wired as the scene would wire them.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Program's level builder calls Build on each load, and Program's Find and Tap search Objects
/// first, so every object here is made through Make to be listed.
/// </summary>
public static class Scenes
{
	/// <summary>Every object the last Build made, by name, active or not.</summary>
	public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

	/// <summary>
	/// Level 0 is the main menu, 1 the level selection, and each of 2 to 11 builds the same truck
	/// level; any other number builds nothing.
	/// </summary>
	public static void Build(int level)
	{
		// Cleared first, so the previous level's names no longer resolve through Objects.
		Objects.Clear();
		if (level == 0)
			MainMenu();
		else if (level == 1)
			LevelSelection();
		else if (level <= 11)
			TruckLevel();
	}

	/// <summary>
	/// A second Make with the same name replaces the entry, so repeated parts carry numbers, such
	/// as Wheel0 to Wheel3.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, bool box = true, bool active = true)
	{
		GameObject g = new GameObject(name);
		Objects[name] = g;
		if (parent != null)
			g.transform.parent = parent.transform;
		// Always z 0; MakeCamera and Parking set the position again for another z.
		g.transform.position = new Vector3(x, y, 0);
		// Tap and Rotation find objects by raycast, so only objects with this collider can be
		// tapped; objects made with false, such as texts and containers, cannot.
		if (box)
			g.AddComponent<BoxCollider>();
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// No collider; at z -10 and facing +z it sees the z 0 plane at depth 10. The tag decides
	/// whether Camera.main can return it.
	/// </summary>
	static Camera MakeCamera(string name, string tag, float x, float y)
	{
		GameObject g = Make(name, null, x, y, false);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, -10);
		return g.AddComponent<Camera>();
	}

	static void MainMenu()
	{
		// Store addresses that the ConsoliAds stub returns from RateUsURL and MoreFunURL.
		ConsoliAds.Instance.rateUsURL = "market://details?id=com.example.trucklevels";
		ConsoliAds.Instance.moreFunURL = "market://search?q=pub:Example+Games";
		Camera camera = MakeCamera("MenuCamera", "MainCamera", 0, 0);
		camera.gameObject.AddComponent<AudioSource>();
		MainMenuScene menu = camera.gameObject.AddComponent<MainMenuScene>();
		menu.PlayButton = Make("PlayButton", null, 0, 1);
		menu.FeedBack = Make("FeedBack", null, -3, -2);
		menu.MoreApps = Make("MoreApps", null, 3, -2);
		// Starts hidden, without a collider; yes and No are its children.
		menu.rateUsDialoge = Make("RateUsDialog", null, 0, 0, false, false);
		menu.yes = Make("yes", menu.rateUsDialoge, -1.5f, -1);
		menu.No = Make("No", menu.rateUsDialoge, 1.5f, -1);
		menu.Click = new AudioClip();
		// Its Start sets the static flag Banner waits for.
		Make("Plugins", null, 0, 0, false).AddComponent<PluginsInitialization>();
	}

	static void LevelSelection()
	{
		MakeCamera("SelectionCamera", "MainCamera", 0, 0);
		GameObject g = Make("LevelSelection", null, 0, 0, false);
		g.AddComponent<AudioSource>();
		LevelSelectionSceneScript selection = g.AddComponent<LevelSelectionSceneScript>();
		selection.LevelPictures = new GameObject[10];
		selection.Locks = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Two rows of five, 3 units apart: i 0 gives (-6, 1.5), i 4 gives (6, 1.5), i 7 gives
			// (0, -1.5).
			selection.LevelPictures[i] = Make("Level" + (i + 1), null, -6 + 3 * (i % 5), i < 5 ? 1.5f : -1.5f);
			// Each lock is a hidden child without a collider at its picture's position, so a ray
			// there can only hit the picture.
			selection.Locks[i] = Make("Lock" + (i + 1), selection.LevelPictures[i], -6 + 3 * (i % 5), i < 5 ? 1.5f : -1.5f, false, false);
		}
		selection.Backbutton = Make("Backbutton", null, -7, -4);
		selection.loading = Make("loading", null, 0, 0, false, false);
		selection.sound_touch = new AudioClip();
	}

	/// <summary>A truck level: drive the milk truck and park it. The HUD lies in the UI camera's view, the world below it.</summary>
	static void TruckLevel()
	{
		// Tagged Uicamera, not MainCamera, so Camera.main resolves to the follow camera made
		// below.
		Camera ui = MakeCamera("UiCamera", "Uicamera", 0, 0);
		ui.gameObject.AddComponent<AudioSource>();
		GameController game = ui.gameObject.AddComponent<GameController>();
		game.Hcamera = ui;
		game.Pausebutton = Make("Pausebutton", null, -7.5f, 4.3f);
		// Back from the pause dialog, whose Banner shows the banner, this one hides it again.
		game.Pausebutton.AddComponent<Banner>().isBanner = false;
		game.CameraButton = Make("CameraButton", null, -6, 4.3f);
		// The three harvest buttons start hidden at the right edge, one unit apart.
		game.BtnHull = Make("BtnHull", null, 7.5f, 2, true, false);
		game.BtnWater = Make("BtnWater", null, 7.5f, 1, true, false);
		game.BtnHarvest = Make("BtnHarvest", null, 7.5f, 0, true, false);
		game.PauseDialoge = Make("PauseDialoge", null, 0, 0, false, false);
		game.PauseDialoge.AddComponent<Banner>().isBanner = true;
		game.ResumeButton = Make("ResumeButton", game.PauseDialoge, 2, -1);
		game.Restart = Make("Restart", game.PauseDialoge, 0, -1);
		game.MainMenu = Make("MainMenu", game.PauseDialoge, -2, -1);
		game.Gamedialoge = Make("Gamedialoge", null, 0, 0, false, false);
		// The level-complete picture: a win leaves it, time up and a crash swap in their own.
		game.Gamedialoge.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "LevelComplete" };
		game.Nextbutton = Make("Nextbutton", game.Gamedialoge, 2, -2);
		game.RestartGameDailog = Make("RestartGameDailog", game.Gamedialoge, 0, -2);
		game.Mainmenudialog = Make("Mainmenudialog", game.Gamedialoge, -2, -2);
		game.TimeScore = Make("TimeScore", game.Gamedialoge, -1, 0.5f, false).AddComponent<TextMesh>();
		game.MoneyScore = Make("MoneyScore", game.Gamedialoge, -1, -0.5f, false).AddComponent<TextMesh>();
		game.MissionDialoug = Make("MissionDialoug", null, 0, 0, false, false);
		game.MissionDialoug.AddComponent<SpriteRenderer>();
		game.okbtn = Make("okbtn", game.MissionDialoug, 0, -3);
		game.Missions = new[] { new Sprite { name = "Mission1" }, new Sprite { name = "Mission2" }, new Sprite { name = "Mission3" } };
		game.TimeUp = new Sprite { name = "TimeUp" };
		game.crashed = new Sprite { name = "Crashed" };
		// One AudioClip instance serves all three sounds.
		game.TouchSound = game.Fail = game.Win = new AudioClip();

		// The UI camera's orthographic size 5 covers y -5 to 5 around the origin, so the truck 100
		// units below stays out of the HUD view.
		GameObject truck = Make("Truck", null, 0, -100);
		truck.GetComponent<BoxCollider>().size = new Vector3(2, 2, 4);
		truck.AddComponent<Rigidbody>().mass = 2000;
		truck.AddComponent<AudioSource>();
		truck.AddComponent<DumperDetection>();
		CarController car = truck.AddComponent<CarController>();
		car.enginePower = 500;
		car.hcamera = ui;
		car.iscollided = true;
		car.wheels = new Transform[4];
		car.tyre = new Transform[4];
		car.frdisks = new Transform[2];
		for (int i = 0; i < 4; i++)
		{
			// Even wheels at x -1, odd at x 1; each tyre, and the disks of wheels 0 and 1, are
			// children at their wheel's x.
			GameObject wheel = Make("Wheel" + i, truck, i % 2 == 0 ? -1 : 1, -101, false);
			wheel.AddComponent<WheelCollider>();
			car.wheels[i] = wheel.transform;
			car.tyre[i] = Make("Tyre" + i, wheel, wheel.transform.position.x, -101, false).transform;
			if (i < 2)
				car.frdisks[i] = Make("Disk" + i, wheel, wheel.transform.position.x, -101, false).transform;
		}
		// Hull, WaterComponent and Roller start with disabled colliders; WaterParticles and
		// InsideCamera start hidden.
		game.Hull = Make("Hull", truck, 0, -101);
		game.Hull.GetComponent<Collider>().enabled = false;
		game.WaterComponent = Make("WaterComponent", truck, 0, -101);
		game.WaterComponent.GetComponent<Collider>().enabled = false;
		game.WaterParticles = Make("WaterParticles", truck, 0, -101, false, false);
		GameObject roller = Make("Roller", truck, 0, -101);
		game.roller_collider = roller.GetComponent<Collider>();
		game.roller_collider.enabled = false;
		game.roller_script = roller.AddComponent<HarvestRoller>();
		game.roller_script.Roller = roller;
		game.roller_script.enabled = false;
		game.InsideCamera = Make("InsideCamera", truck, 0, -99, false, false);
		game.InsideCamera.AddComponent<Camera>();

		// The pedals' own scale is set to 9 by CarController, so they sit under a small parent.
		GameObject controls = Make("Controls", null, 0, 0, false);
		controls.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		car.hornButton = Make("Horn", controls, 5, -1.5f);
		// Order: Gas, Break, Reverse, then the horn, the object CarController holds as hornButton.
		game.BtnCarControls = new[] { Make("Gas", controls, 6, -3.5f), Make("Break", controls, 4, -3.5f), Make("Reverse", controls, 6, -1.5f), car.hornButton };
		foreach (GameObject pedal in game.BtnCarControls)
			pedal.AddComponent<MeshRenderer>();
		game.BtnHarvestControls = new[] { game.BtnHull, game.BtnWater, game.BtnHarvest };
		// Keeps its collider, which Rotation's IsOnWheel ray through the UI camera must hit to
		// start a drag.
		GameObject steering = Make("SteeringWheel", null, -6, -3);
		steering.transform.localScale = new Vector3(2, 2, 1);
		Rotation wheelScript = steering.AddComponent<Rotation>();
		wheelScript.hcamera = ui;
		wheelScript.car = car;
		game.ForSteering = true;
		game.rotate_script = new[] { wheelScript };
		game.bike_control = new GameObject[0];

		Make("Names", null, 20.90f, 3.5f, false).AddComponent<SpriteRenderer>();
		Make("TimerDisplay", null, 0, 4.3f, false).AddComponent<TextMesh>();
		GameObject help = Make("help", null, 0, 2.5f, false);
		help.AddComponent<HelpString>().myFont = help.AddComponent<TextMesh>();
		Counter counter = Make("Counter", null, 0, 3.5f, false).AddComponent<Counter>();
		counter.SecondsDisplay = counter.gameObject.AddComponent<TextMesh>();
		counter.delaytime = 5;

		// Where SmoothFollow aims: truck (0, -100, 0) minus forward times 10 plus up times 5 is
		// (0, -95, -10), so the camera starts at rest.
		Camera main = MakeCamera("MainCamera", "MainCamera", 0, -95);
		game.MainCamera = main.gameObject;
		main.gameObject.AddComponent<SmoothFollow>().target = truck.transform;
		GameObject parking = Make("Parking", null, 0, -101);
		// Set again since Make puts z at 0: the spot lies 30 units ahead of the truck along z,
		// scaled 4 by 1 by 6.
		parking.transform.position = new Vector3(0, -101, 30);
		parking.transform.localScale = new Vector3(4, 1, 6);
		parking.tag = "TruckOver";

		// The intro, the scene's animation: the UI camera is carried 1.8 units along x to where the HUD
		// lies. The pedals, placed from the screen's right edge when the level starts, ride with it.
		controls.transform.parent = ui.transform;
		ui.transform.position = new Vector3(-1.8f, 0, -10);
		// Only x is tweened, from -1.8 to 0 over 2 seconds, leaving the UI camera at the origin
		// the HUD was laid out around.
		iTween.MoveTo(ui.gameObject, iTween.Hash("x", 0f, "time", 2f));
	}
}
