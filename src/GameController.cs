/*
 * Runs a level's flow and on-screen buttons. Start resets the global time scale and the static
 * pause and game-over flags, starts a 130-second Timer and slides the level-name sprite in and
 * out. Each frame it raycasts from Hcamera under the mouse and, on a click, acts on whichever
 * button object was hit: pause, resume, the three tool toggles, restart, next, main menu, the
 * mission OK button or the camera toggle. Other scripts end the level through GameOverMessage,
 * which pauses the timer, hides the controls and, after a short delay, shows the result dialog and
 * freezes time. State is shared with other scripts through the static flags, Counter's static
 * flags and PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {
	
	/// <summary>
	/// These are static so that scripts such as Handbrake can read them without a reference. Static
	/// fields keep their values across scene loads, which is why Start sets both back to false.
	/// </summary>
	public static bool isPaused,isGameover;// These firmware values are to stop the game if needed.
	public Camera Hcamera; // This camera is a raycaster for the hit detection.
	RaycastHit hit;//A raycast development for Button detection.

	public GameObject Pausebutton, PauseDialoge, Gamedialoge, ResumeButton, BtnHull, BtnWater,
	BtnHarvest, Hull, WaterComponent;
	/// <summary>
	/// These hold the on/off state of the hull, water and roller tools. Each click on a tool button
	/// flips the flag together with the matching collider, script or particles.
	/// </summary>
	private bool harvestEnable, waterEnable, rollerEnable;

	public HarvestRoller roller_script;
	public Collider roller_collider;
	public GameObject WaterParticles;
	
	
	public GameObject MainMenu,Restart,Nextbutton,RestartGameDailog,Mainmenudialog;
	public Sprite TimeUp,crashed;
	public TextMesh MoneyScore,TimeScore;
	/// <summary>
	/// The array is filled in Start with 23 entries, each 130, the same duration that CreateTimer
	/// gives the Timer.
	/// </summary>
	public static int[] timePerLevel;
	
	public AudioClip TouchSound;	
	Timer t;

	public AudioClip Fail,Win;
	public Rotation[] rotate_script;
	public GameObject[] bike_control;
	
	public bool ForSteering;


	public Sprite[] Missions;
	
	public GameObject[] BtnCarControls;
	public GameObject[] BtnHarvestControls;
	
	private bool showads;

	private GameObject Siren;
	private bool sirenPlayed;

	public AudioSource[] sirensource;

	private SpriteRenderer Sp;

	public GameObject MissionDialoug, okbtn;
	public GameObject InsideCamera;
	public GameObject CameraButton;

	public GameObject MainCamera;

	private Vector3 StartCameraposition;

	public AudioClip Vocal;
	public AudioClip GamePlaySound;

	void Start() {

		// The banner is hidden at level start.
		ConsoliAds.Instance.HideBanner ();

	
		// Time.timeScale is global and survives scene loads. A level loaded after a dialog set it
		// to 0 would otherwise start frozen.
		Time.timeScale = 1;

		Vocal = (AudioClip)Resources.Load ("Sounds/Vocal", typeof(AudioClip));
		GamePlaySound = (AudioClip)Resources.Load ("Sounds/GP", typeof(AudioClip));

		RenderSettings.fogDensity = 0;
		// This start position is the reference for CameraMove, which waits until this object has
		// moved 1.80 units along x.
		StartCameraposition = transform.position;
		isPaused = false;
		isGameover = false;
		CreateTimer ();
		timePerLevel = new int[] {130, 130, 130, 130, 130, 130, 130, 130, 130, 130,130,130, 130, 130, 130, 130, 130, 130, 130, 130,130,130,130};

		Siren = GameObject.Find ("Siren");
		// This replaces any inspector-assigned array with every AudioSource on this object.
		sirensource = GetComponents<AudioSource> ();

		MoneyScore.anchor = TextAnchor.MiddleLeft;
		TimeScore.anchor = TextAnchor.MiddleLeft;
		MoneyScore.characterSize = 13;
		TimeScore.characterSize = 13;

		MoveTheLevelNumber ();

	}

	void MoveTheLevelNumber()
	{
		Sp = GameObject.Find ("Names").GetComponent<SpriteRenderer> ();
		// The level-name sprite is chosen by scene index minus one; for example, scene 3 loads
		// "Names/l2". The iTween call then moves it to x 7.06 over 2.5 seconds and names MoveBack
		// on this object as the callback, which moves it on to x 20.90.
		Sprite s = (Sprite)Resources.Load ("Names/l" + (Application.loadedLevel - 1), typeof(Sprite));
		Sp.sprite = s;
		iTween.MoveTo (Sp.gameObject, iTween.Hash ("x", 7.06f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "MoveBack", "oncompletetarget", transform.gameObject));
	}

	void MoveBack()
	{
		iTween.MoveTo (Sp.gameObject, iTween.Hash ("x", 20.90f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic));
	}


	/// <summary>
	/// CameraMove runs in LateUpdate, after every Update has moved objects for the frame.
	/// </summary>
	void LateUpdate()
	{
		CameraMove ();
	}

	// Update is called once per frame
	void Update () {
		// The pause button is hidden while the pause or result dialog is open. Resume and the
		// mission OK button turn it back on.
		if (PauseDialoge.activeSelf==true || Gamedialoge.activeSelf==true )
			Pausebutton.SetActive(false);
		
		Ray ray = Hcamera.ScreenPointToRay(Input.mousePosition); //Raycast Hit detection.
		
		//for buttons
		if(Physics.Raycast(ray,out hit))
		{
			// Only the frame the button goes down counts. The checks below are independent ifs
			// that compare the hit object by identity, so each click runs the branch of every
			// field that refers to that object.
			if(Input.GetMouseButtonDown(0))
			{
				//Game Button for hit detection Pause

				if(hit.collider.gameObject == Pausebutton && !isGameover)
				{
					GamePause ();
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
				}


				if(hit.collider.gameObject == BtnHull && !isGameover)
				{
					if(!harvestEnable)
					{
					
						// The first click enables the hull collider and the second disables it.
						Hull.GetComponent<Collider>().enabled = true;
						harvestEnable=true;
					}else{
						Hull.GetComponent<Collider>().enabled = false;
						harvestEnable=false;
					}
					
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
				}
				
				
				if(hit.collider.gameObject == BtnWater && !isGameover)
				{
					if(!waterEnable)
					{
						// The water tool toggles both the collider and the particle object, so the
						// visuals match whether the tool is active.
						WaterComponent.GetComponent<Collider>().enabled = true;
						WaterParticles.SetActive(true);
						waterEnable=true;
					}else{
						WaterComponent.GetComponent<Collider>().enabled = false;
						WaterParticles.SetActive(false);
						waterEnable=false;
					}
					
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
				}
				
				
				if(hit.collider.gameObject == BtnHarvest && !isGameover)
				{
					if(!rollerEnable)
					{
						
						// The roller script and its collider are switched together. HarvestRoller
						// turns the roller only while its script is enabled.
						roller_script.enabled = true;
						roller_collider.enabled = true;
						rollerEnable=true;
					}else{
						roller_script.enabled = false;
						roller_collider.enabled = false;
						rollerEnable=false;
					}
					
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
				}
				//Game Button for hit detection Restart
				if(hit.collider.gameObject == Restart)
				{
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
					// The interstitial is requested before RestartGame reloads the current scene.
					ConsoliAds.Instance.ShowInterstitial(0);
					RestartGame();


				}

				//Game Button for hit detection resume
				if(hit.collider.gameObject == ResumeButton)
				{
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
					
					Pausebutton.SetActive(true);
					ResumeGame();
				}
				
				//Game Button for hit detection Next
				if(hit.collider.gameObject == Nextbutton)
				{
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
					
					NextButton();
				}
				//Game Button for hit detection  Main Menu
				if(hit.collider.gameObject == MainMenu)
				{
					ConsoliAds.Instance.ShowInterstitial(0);
					GetComponent<AudioSource>().PlayOneShot(TouchSound);					
					// The rate-us counter and ad flag are written to PlayerPrefs before scene 0 is
					// loaded.
					RateUS();
					MainMenuDialoge();
				}
				//Game Button for hit detection  Main Menu
				if(hit.collider.gameObject == Mainmenudialog)
				{
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
					RateUS();
					MainMenuDialoge();
				}
				
				if(hit.collider.gameObject == okbtn)
				{
					// This closes a dialog opened by ShowDialoge. It restores time, brings the
					// pause button back and re-enables the steering scripts that mission 1 turned
					// off.
					Pausebutton.SetActive(true);
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
					Time.timeScale=1;
					MissionDialoug.SetActive(false);
					ShowSteering ();
				}

				//Game Button for hit detection  Restart
				if(hit.collider.gameObject == RestartGameDailog)
				{
					GetComponent<AudioSource>().PlayOneShot(TouchSound);
					RestartGame();
					
				}

				if(hit.collider.gameObject == CameraButton)
				{
					// The inside camera can be toggled only during play: after
					// Counter.IsCameraAnimated is set, while Counter.Complete is false, and while
					// the game is neither paused nor over.
					if(!Counter.Complete && !isPaused && !isGameover && Counter.IsCameraAnimated)
					{
						if(InsideCamera.activeSelf)
						{
							InsideCamera.SetActive(false);
							 
						}
						else
						{
							InsideCamera.SetActive(true);
						}
					}

				}
			}
		}
		
		
	}


	void CameraMove()
	{
		// This check runs only until IsCameraAnimated is set, so it fires once. For example, with
		// a start x of 5, both Counter flags become true on the first frame x reaches 6.80.
		if(!Counter.IsCameraAnimated)
		{
			if(transform.position.x >= StartCameraposition.x + 1.80f)
			{
				Counter.Complete = true;
				Counter.IsCameraAnimated = true;
			}
		}
	}

	void CreateTimer()
	{
		// The Timer lives on its own new GameObject. This class keeps the component in t so that
		// GameOverMessage and the result coroutines can pause it.
		GameObject obj = new GameObject ("TimerGame");
		
		t =  obj.AddComponent<Timer> ();
		t.SetTimeDuration (130);
		t.Start ();
	}

	void GamePause()
	{
		PauseDialoge.SetActive(true);
		// A time scale of 0 stops physics and scaled time. Update and the button raycasts keep
		// running, so Resume still works.
		Time.timeScale =0;
		isPaused=true;
		HideCarControls(); //Hides the Joick sticks or other
		HideHarvestButtons();

		// ForSteering decides which control set is disabled: the Rotation scripts or the four bike
		// controls.
		if(ForSteering)
		{
			print("hide steer");
			HideSteering();
		}else{

			print("hide bike");
			HideBike();
		}
	}
	
	void RateUS()
	{
		// The rate-us count rises by one per call until it reaches 2, then stays there: 0 becomes
		// 1, 1 becomes 2, and 2 is unchanged. ad_flag is set to 2 on every call.
		if(PlayerPrefs.GetInt("rateus") < 2)
		{
		   PlayerPrefs.SetInt("rateus",PlayerPrefs.GetInt("rateus")+1);
		}
		
		PlayerPrefs.SetInt("ad_flag",2);
	}
	
	void NextButton()
	{
		
		// The next level is the next scene in build order.
		Application.LoadLevel(Application.loadedLevel+1);
		
	}

	void MainMenuDialoge()
	{

		Time.timeScale = 1;
		Application.LoadLevel(0);
	}

	void ResumeGame()
	{
		
		PauseDialoge.SetActive(false);
		Time.timeScale = 1;
		isPaused=false;
		ShowCarControls();
		ShowHarvestButtons();
		if(ForSteering)
		{
			ShowSteering();
		}else{
			ShowBike();	
		}
	}
	
	void RestartGame()
	{
		Time.timeScale = 1;
		// Reloading the current scene index restarts the level, and the new GameController's Start
		// resets the flags.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	void HideSteering()
	{
		foreach(Rotation r in rotate_script)
		{
			r.enabled=false;
		}
	}
	
	void ShowSteering()
	{
		foreach(Rotation r in rotate_script)
		{
			r.enabled=true;
		}
	}
	
	void HideBike()
	{Debug.Log("called");
		// Indexes 0 to 3 are used directly, so bike_control needs at least four entries, each
		// carrying BikeControl and RotateArrow.
		bike_control[0].GetComponent<BikeControl>().enabled=false;
		bike_control[1].GetComponent<BikeControl>().enabled=false;
		bike_control[2].GetComponent<BikeControl>().enabled=false;
		bike_control[3].GetComponent<BikeControl>().enabled=false;
		
		bike_control[0].GetComponent<RotateArrow>().enabled=false;
		bike_control[1].GetComponent<RotateArrow>().enabled=false;
		bike_control[2].GetComponent<RotateArrow>().enabled=false;
		bike_control[3].GetComponent<RotateArrow>().enabled=false;
	}
	
	void ShowBike()
	{
		bike_control[0].GetComponent<BikeControl>().enabled=true;
		bike_control[1].GetComponent<BikeControl>().enabled=true;
		bike_control[2].GetComponent<BikeControl>().enabled=true;
		bike_control[3].GetComponent<BikeControl>().enabled=true;
		
		bike_control[0].GetComponent<RotateArrow>().enabled=true;
		bike_control[1].GetComponent<RotateArrow>().enabled=true;
		bike_control[2].GetComponent<RotateArrow>().enabled=true;
		bike_control[3].GetComponent<RotateArrow>().enabled=true;
	}
	
	//Calling this function after success of the failer of the operation
	public void GameOverMessage (int val) {

		// 1 starts the time-up flow, 2 the completion flow and 3 the crash flow. Any other value
		// changes nothing. All three paths set isGameover at once, which locks the gameplay
		// buttons before the delayed dialog appears.
		if(val == 1)
		{
			StartCoroutine(TimesUp());
			isGameover=true;
			showads=true;
			// Pausing the timer here keeps its count from running on during the coroutine's delay.
			t.pause();
			GetComponent<AudioSource>().PlayOneShot(Fail);
			
			HideHarvestButtons();
			HideCarControls(); //Hides the Joick sticks or other
			if(ForSteering)
			{
				HideSteering();
			}else{
				HideBike();
			}
		
		}

		if(val == 2)
		{
			StartCoroutine(GameComplete());
			isGameover=true;
			t.pause();
			showads=true;
				
			GetComponent<AudioSource>().PlayOneShot(Win);
			HideCarControls(); //Hides the Joick sticks or other
			HideHarvestButtons();
			if(ForSteering)
			{
				HideSteering();
			}else{
				HideBike();
			}		
		}

		if(val == 3)
		{
			StartCoroutine(gameCrashed());
			isGameover=true;
			t.pause();
			showads=true;
				
			GetComponent<AudioSource>().PlayOneShot(Fail);
			HideCarControls(); //Hides the Joick sticks or other
			HideHarvestButtons();
			if(ForSteering)
			{
				HideSteering();
			}else{
				HideBike();
			}		
		}

		// showads is set by every path above and cleared here, so it is always false after the
		// call.
		if(showads)
		{
			showads=false;
		}
	}//Function Ends Here
	
	IEnumerator TimesUp()
	{	Debug.Log("time up");
		// WaitForSeconds uses scaled time. The time scale is therefore set to 0 only at the end of
		// the coroutine, after the delay and the dialog setup.
		yield return new WaitForSeconds(2f);
		
		ConsoliAds.Instance.ShowInterstitial(5);
		
		Gamedialoge.SetActive(true);
		Gamedialoge.GetComponent<SpriteRenderer>().sprite = TimeUp;
		Nextbutton.SetActive(false);

		TimeScore.gameObject.SetActive(true);
		// The saved "time" and "Score" values are only displayed here. Only the completion flow
		// adds to Score, through ScoreCalculate.
		TimeScore.text = PlayerPrefs.GetInt("time").ToString()+" Sec";
		MoneyScore.gameObject.SetActive(true);
		MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();

		Time.timeScale = 0;
		
	}

	//Calling this funtion after Success of the Game
	IEnumerator GameComplete()
	{
		yield return new WaitForSeconds(1.5f);
		ConsoliAds.Instance.ShowInterstitial(5);
		
		Gamedialoge.SetActive(true);
		t.pause();
		
		// Progress advances only when this level is the newest one reached. For example, with
		// "levels" at 2, scene 3 raises it to 3, while replaying scene 2 (2 <= 1 is false) leaves
		// it alone.
		if(PlayerPrefs.GetInt("levels") <= Application.loadedLevel-1)
			PlayerPrefs.SetInt("levels",PlayerPrefs.GetInt("levels")+1);
		
		// The Next button appears only for scene indexes below 11.
		if(Application.loadedLevel < 11)
		{
			Nextbutton.SetActive(true);
		}
		else
		{
			Nextbutton.SetActive(false);
		}

		TimeScore.gameObject.SetActive(true);
		MoneyScore.gameObject.SetActive(true);

		MoneyScore.text = ScoreCalculate().ToString();
		
		TimeScore.text = PlayerPrefs.GetInt("time").ToString()+" Sec";
		
		Time.timeScale = 0;
	}

	IEnumerator gameCrashed()
	{
		yield return new WaitForSeconds(1.5f);
		ConsoliAds.Instance.ShowInterstitial(5);
		t.pause();
		Gamedialoge.SetActive(true);
		
		Gamedialoge.GetComponent<SpriteRenderer>().sprite = crashed;
		Nextbutton.SetActive(false);

		TimeScore.gameObject.SetActive(true);
		TimeScore.text = PlayerPrefs.GetInt("time").ToString()+" Sec";
		MoneyScore.gameObject.SetActive(true);
		MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
		
		Time.timeScale = 0;

	}

	int ScoreCalculate()
	{
		// The result always works out to 1000 plus the saved Score: a Score of 0 gives 1000, and a
		// Score of 2500 gives 3500. The new total is saved and returned for display.
		int mscore  = PlayerPrefs.GetInt("Score") == 0 ? 1000 : 1000  + PlayerPrefs.GetInt("Score");

		PlayerPrefs.SetInt("Score",mscore);
		
		return mscore;

	}

	void SetDirectionalLight()
	{
	}


	void HideCarControls()
	{
				foreach (GameObject g in BtnCarControls) 
		{
				g.SetActive(false);
		}
	}

	void ShowCarControls()
	{
		foreach (GameObject g in BtnCarControls) 
		{
			g.SetActive(true);
		}
	}	

	void ShowHarvestButtons()
	{
		foreach (GameObject g in BtnHarvestControls) 
		{
			g.SetActive(true);
		}
	}

	void HideHarvestButtons()
	{
		foreach (GameObject g in BtnHarvestControls) 
		{

			// Buttons that are already inactive are skipped, so the hide does not depend on each
			// button's earlier state.
			if(g.activeSelf==true)
			{
				g.SetActive(false);
			}
		}
	}



	public void ShowDialoge(int missionNumber)
	{
		// Missions 1 to 3 map to Missions[0] to Missions[2], and other numbers show nothing. Each
		// case freezes time until okbtn is clicked. Only mission 1 also disables steering and
		// hides the pause button.
		switch(missionNumber)
		{
		case 1:
			MissionDialoug.SetActive(true);
			MissionDialoug.GetComponent<SpriteRenderer>().sprite = Missions[0];
			Time.timeScale=0;
			HideSteering();
			Pausebutton.SetActive(false);
			break;
		case 2:
			MissionDialoug.SetActive(true);
			MissionDialoug.GetComponent<SpriteRenderer>().sprite = Missions[1];
			Time.timeScale=0;
			break;
		case 3:
			MissionDialoug.SetActive(true);
			MissionDialoug.GetComponent<SpriteRenderer>().sprite = Missions[2];
			Time.timeScale=0;
			break;
		}
	}

}
