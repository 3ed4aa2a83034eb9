/*
 * Drives a wheel-collider vehicle from on-screen objects named Gas, Break and Reverse, which are
 * hit by raycasts from the mouse in the editor or from touches elsewhere. Start finds and places
 * those pedals, loads textures and sounds, and reads the steering and four-wheel-drive settings
 * from PlayerPrefs. Each Update, while GameController.isGameover is false, turns the hits into the
 * apply_gas, apply_brakes and isForwardGear flags. Those flags then become motor and brake torque
 * on wheels 0 to 3 and drive the tyre or chain animation, while the idle sound's pitch follows the
 * gas. Pause and collisions with objects tagged Collider halt the vehicle or end the game.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	
	public enum SetCarStyle
	{
		Simple,
		Chain
	}
	
	public bool isDumper;
	public Transform[] wheels;
	public Transform[] frdisks;
	public Transform[] tyre;
	
	
	private GameObject car;
	/// <summary>
	/// Center_of_Mass is applied at the start of each frame, and Center_of_Mass_Break replaces it
	/// in frames where the brake is applied.
	/// </summary>
	public Vector3 Center_of_Mass,Center_of_Mass_Break;
	
	public float enginePower;
	/// <summary>
	/// Start sets divider to 270 over the stored steer setting, so the default of 11 gives about
	/// 24.5.
	/// </summary>
	public float power,brake,steer,maxSteer = 30,divider = 30;
	public bool isForwardGear;
	int keypressed =  0;
	string gearstring = "Forward";
	public GameObject gas,breakpad,Reverse,gear_base ;
	
	public Camera hcamera;
	bool front,back,apply_gas,apply_brakes,isPaused,animat;
	
	CarController carscript;
	Vector3 v3StartRot;
	Vector2 v2Axis;
	float fStartAngle;
	bool flag;
	Vector2 lastMousePosition ;
	public float totalRotation;
	bool reachedMaxRotation,isMouseUp;
	RuntimePlatform platform;
	RaycastHit hitt;
	public int i;
	RaycastHit hit,hit2;
	Ray ray;
	bool isGameOver ;//when truck hit obstacle or get's out of track
	WheelHit whit;
	public bool isFourWheelDrive = false;
	private bool isCollisionEnable = true;
	public bool isGameStart = false;
	private bool EngineStart = false;
	public AudioClip sound_carIdle;
	public AudioSource carIdle_audio;
	public bool soundPlay = true;
	public bool soundStopFlag = true;
	
	private string previousCollider = string.Empty;
	public AudioClip crashsound;
	/// <summary>
	/// Holds the time of level load, then of the last collision that did not end the game.
	/// </summary>
	float timeToCollide;
	Texture2D handleTexture;
	RaycastHit hitinside;
	
	bool StartTheCar = true;
	public AudioClip Carignition;
	public GameObject StartTheCarText;
	public GameObject hornButton;
	public AudioClip hornSound;
	
	public float Brake = 0f;
	
	/// <summary>
	/// When true, the next contact with an object tagged Collider ends the game and clears this
	/// flag, so the crash fires once. It also decides whether Start textures the pedals.
	/// </summary>
	public bool iscollided = false;
	
	bool touchDown;
	
	public enum ControlsTexture
	{
		Truck,Excuvator
	}
	
	public Texture TruckContorls,ExcuvatorControls;
	
	public SetCarStyle SetStyleofvehicle;
	public ControlsTexture CT;
	// Use this for initialization

	void Start () {
		
		TruckContorls = (Texture)Resources.Load("Truck", typeof(Texture));
		ExcuvatorControls = (Texture)Resources.Load("Excuvator", typeof(Texture));
		
		timeToCollide = Time.timeSinceLevelLoad;	
		isCollisionEnable = true;
		GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		
		// Update reads the mouse only on the two editor platforms, and any other platform takes the
		// touch branch.
		platform = Application.platform;
		carscript = (CarController) transform.GetComponent("CarController");
		flag = false;
		
		
		// The pedals are found by name, so objects named Gas, Break and Reverse must exist when
		// Start runs.
		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		Reverse = GameObject.Find("Reverse");
		breakpad.transform.localScale = new Vector3(9.5f,9.5f,7f);
		gas.transform.localScale = new Vector3(9f,9f,9f);
		Reverse.transform.localScale = new Vector3(9f,9f,9f);
		
		// Keeps the gas pedal's depth and screen height and moves it to a fixed oldUtil.Utils.getX
		// offset from the right screen edge. Reverse gets the same offset, so the two share an x
		// position, and the brake sits further left.
		Vector3 pos = hcamera.WorldToScreenPoint(gas.transform.position);
		pos.x= Screen.width - oldUtil.Utils.getX(70);
		Vector3 worldpos =	hcamera.ScreenToWorldPoint(pos);
		gas.transform.position = worldpos;
		
		
		pos = hcamera.WorldToScreenPoint(breakpad.transform.position);
		pos.x= Screen.width - oldUtil.Utils.getX(180);
		worldpos =	hcamera.ScreenToWorldPoint(pos);
		breakpad.transform.position = worldpos;
		
		pos = hcamera.WorldToScreenPoint(Reverse.transform.position);
		pos.x= Screen.width - oldUtil.Utils.getX(70);
		worldpos =	hcamera.ScreenToWorldPoint(pos);
		
		Reverse.transform.position = worldpos;
		
		
		divider = 270f / PlayerPrefs.GetInt ("steer", 11);
		
		// Only a stored 1 enables four-wheel drive; a missing key reads as 0.
		isFourWheelDrive = PlayerPrefs.GetInt ("fourwheeldrive") == 1 ? true : false;
		sound_carIdle = (AudioClip)Resources.Load("Sounds/Car Idle",typeof(AudioClip));
		
		handleTexture = (Texture2D) Resources.Load("handle",typeof(Texture2D));
		// A separate AudioSource carries the looping idle sound. The horn and crash sounds use
		// GetComponent<AudioSource>(), which returns the first source on the object.
		carIdle_audio = gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 0.2f;
		carIdle_audio.loop = true;
		// The idle loop starts two seconds after Start, and the touch path changes pitch only
		// while it is playing.
		carIdle_audio.PlayDelayed(2f);
		
		
		if(iscollided)
		{
			switch(CT)
			{
			case ControlsTexture.Truck:
				gas.GetComponent<Renderer>().material.mainTexture = TruckContorls;
				breakpad.GetComponent<Renderer>().material.mainTexture = TruckContorls;
				break;
				
			case ControlsTexture.Excuvator:
				gas.GetComponent<Renderer>().material.mainTexture = ExcuvatorControls;
				breakpad.GetComponent<Renderer>().material.mainTexture = ExcuvatorControls;
				break;
			}
		}
	}
	/// <summary>
	/// Call this after changing CT so that both pedals, but not Reverse, show that vehicle's
	/// controls texture.
	/// </summary>
	public void ChangeTexture()
	{
		
		switch(CT)
		{
		case ControlsTexture.Truck:
			gas.GetComponent<Renderer>().material.mainTexture = TruckContorls;
			breakpad.GetComponent<Renderer>().material.mainTexture = TruckContorls;
			break;
			
		case ControlsTexture.Excuvator:
			gas.GetComponent<Renderer>().material.mainTexture = ExcuvatorControls;
			breakpad.GetComponent<Renderer>().material.mainTexture = ExcuvatorControls;
			break;
		}
	}
	public void SoundPlayOneTime()
	{
		soundPlay = false;
		soundStopFlag=true;
	}
	/// <summary>
	/// Stops the idle loop and sets the two flags the opposite way to SoundPlayOneTime.
	/// </summary>
	public void SoundStop()
	{
		carIdle_audio.Stop();
		soundStopFlag=false;
		soundPlay = true;
	}
	public void isGameStarted(bool started)
	{
		isGameStart = started;
	}
	public void Default()
	{
		
	}
	
	void Update(){
		
		// While the game is over the whole frame is skipped, so the wheel torques keep whatever
		// values they last had.
		if(!GameController.isGameover)
		{
			ray = hcamera.ScreenPointToRay (Input.mousePosition);
			
			// The pedals return to their resting pose every frame. The pressed pose, tilted by 10
			// degrees, is set further down only for the active pedal.
			gas.transform.localRotation = Quaternion.Euler(0,270,90);
			breakpad.transform.localRotation = Quaternion.Euler(0,270,90);
			Reverse.transform.localRotation = Quaternion.Euler(0,90,270);
			
			
			if(Input.touchCount >0)
				ray = hcamera.ScreenPointToRay (Input.GetTouch(0).position);
			
			
			// The normal centre of mass is restored first, and power and brake start from zero,
			// because both are rebuilt from the flags each frame.
			GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
			power = 0f;
			brake = 0f;
			
			int numberOfTouch=0;
			Touch touch;
			
			int fingerCount = Input.touchCount; 
			
			if(fingerCount == 0)	
			{
				if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer )
				{
					power = 0f;
					brake = 0f;
					
					apply_brakes = false;
					apply_gas = false;
				}
			}
			
			touchDown = false;
			
			if(platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor )
			{
				ray = hcamera.ScreenPointToRay (Input.mousePosition);
				
				if(Physics.Raycast(ray,out hit)){
					
					// Gas responds while the button is held, but Break and Reverse respond only on
					// the press frame. Their flags then persist until the button is released over
					// one of the three pedals, so releasing elsewhere leaves them set.
					if(Input.GetMouseButton(0)){
						if(((hit.collider).gameObject) == hornButton)
						{
							if(!EngineStart )
								GetComponent<AudioSource>().PlayOneShot(hornSound);
						}
						
						if(((hit.collider).gameObject).name == "Gas")
						{
							apply_gas = true;	
							apply_brakes = false;
							touchDown = true;
							isForwardGear = true;
						}
						
						
					}
					
					
					if(Input.GetMouseButtonDown(0))
					{
						
						if(((hit.collider).gameObject).name == "Break")
						{
							apply_brakes = true;	
							apply_gas = false;
						}
						
						if(((hit.collider).gameObject).name == "Reverse")
						{
							apply_gas = true;	
							apply_brakes = false;
							touchDown = true;
							isForwardGear = false;
						}
						
					}
					
					
					if(Input.GetMouseButtonUp(0))
					{
						if(Physics.Raycast(ray,out hit)) {
							
							if(((hit.collider).gameObject).name == "Gas" ||((hit.collider).gameObject).name == "Break" ||((hit.collider).gameObject).name == "Reverse")
							{
								
								power = 0f;
								brake = 0f;
								
								apply_brakes = false;
								apply_gas = false;	
							}
						}
					}
				}
				
				// Pitch climbs by 0.01 per frame up to about 1.41 while touchDown is set, and
				// otherwise drops by 0.02 per frame back toward 1.0. Starting from 1.0, that takes
				// roughly 40 frames up and 20 frames down.
				if(touchDown){
					if(carIdle_audio.pitch <= 1.4f)
						carIdle_audio.pitch += 0.01f;
				
				}
				else{
					if(carIdle_audio.pitch > 1.0f)
						carIdle_audio.pitch -= 0.02f;
					else if(carIdle_audio.pitch < 0f)
						carIdle_audio.pitch = 0f;
				}
				
				
			}
			
			
			
			else{
				
				// In this first pass, a finger that begins on a pedal sets that pedal's flags, and
				// one that ends on any pedal clears both. Setting isGameOver through
				// SetGameOverWithCrash stops this loop.
				for(; numberOfTouch<fingerCount && !isGameOver; numberOfTouch++)
				{
					touch =  Input.GetTouch(numberOfTouch);
					ray = hcamera.ScreenPointToRay (touch.position);
					
					if(Physics.Raycast(ray,out hit)){
						if(touch.phase == TouchPhase.Began)
						{
							if(	((hit.collider).gameObject) == hornButton)
							{
								if(StartTheCar)
									GetComponent<AudioSource>().PlayOneShot(hornSound);
							}
							
							
							if(((hit.collider).gameObject).name == "Gas")
							{
								
								apply_gas = true;	
								apply_brakes = false;
								touchDown = true;
								isForwardGear = true;
							}
							
							if(((hit.collider).gameObject).name == "Break")
							{
								apply_brakes = true;	
								apply_gas = false;
							}
							if(((hit.collider).gameObject).name == "Reverse")
							{
								apply_gas = true;	
								apply_brakes = false;
								touchDown = true;
								isForwardGear = false;
							}
						}
						
						if(touch.phase == TouchPhase.Ended)
						{
							
							
							
							if(((hit.collider).gameObject).name == "Gas"||((hit.collider).gameObject).name == "Break"||((hit.collider).gameObject).name == "Reverse" )
							{
								
								power = 0f;
								brake = 0f;
								
								apply_brakes = false;
								apply_gas = false;	
							}
						
						}
						
						
						
					}
					
					
				}
				
				
				
				// In this second pass, touchDown becomes true if any finger, in any phase, is over
				// Gas.
				touchDown = false;
				numberOfTouch=0;
				for(; numberOfTouch<fingerCount && !isGameOver; numberOfTouch++)
				{
					touch =  Input.GetTouch(numberOfTouch);
					ray = hcamera.ScreenPointToRay (touch.position);
					
					if(Physics.Raycast(ray,out hit))
					{
						if(((hit.collider).gameObject).name == "Gas")
						{
							touchDown =  true;
							break;
						}
					}
				}
				 
				// Holding Gas reasserts apply_gas each frame until the pitch passes 1.4. While the
				// idle sound plays at pitch 1 or more, a frame with no finger on Gas clears
				// apply_gas, whichever pedal set it.
				if(carIdle_audio.isPlaying && touchDown){
					if(carIdle_audio.pitch <= 1.4f) {
						carIdle_audio.pitch += 0.01f;
						apply_gas = true;	
						apply_brakes = false;
					}
					
				}
				else if(carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch >= 1f){
					carIdle_audio.pitch -= 0.02f;
					
					power = 0f;
					brake = 0f;
					
					apply_gas = false;	
				}
			}
			
			// For example, an enginePower of 1000 gives a motor torque of 600 forward or -600 in
			// reverse, and a 2000 kg body brakes with 100.
			if(apply_gas){
				if(isForwardGear){
					gas.transform.localRotation = Quaternion.Euler(0,270,80);
					
					power = 0.6f;
				}
				else{
					power = -0.6f;
					Reverse.transform.localRotation = Quaternion.Euler(0,90,260);
				}
				
			}
			else if(apply_brakes){
				
				breakpad.transform.localRotation = Quaternion.Euler(0,270,80);
				
				GetComponent<Rigidbody>().centerOfMass = Center_of_Mass_Break;
				brake = GetComponent<Rigidbody>().mass*0.05f;	
				}
			
			power = power * enginePower; //Aceleration multiply by forward or backward power and car engine power
			
			// Only the front wheels 0 and 1 steer, and they use the steer field as it stands.
			GetCollider(0).steerAngle = steer;
			GetCollider(1).steerAngle = steer;
			
			// Driving clears brake torque on all four wheels and drives the rear ones, and the
			// front ones too with four-wheel drive; braking zeroes rear motor torque.
			if(brake > 0)
			{
				GetCollider(0).brakeTorque =  brake;
				GetCollider(1).brakeTorque =  brake;
				GetCollider(2).brakeTorque =  brake;
				GetCollider(3).brakeTorque =  brake;
				GetCollider(2).motorTorque =0;
				GetCollider(3).motorTorque =0;
			}
			else
			{
				GetCollider(0).brakeTorque = 0;
				GetCollider(1).brakeTorque = 0;
				GetCollider(2).brakeTorque = 0;
				GetCollider(3).brakeTorque = 0;
				GetCollider(0).motorTorque =0;
				GetCollider(1).motorTorque =0;
				GetCollider(2).motorTorque =power;
				GetCollider(3).motorTorque =power;
				
				if(isFourWheelDrive)
				{
					GetCollider(0).motorTorque = power;
					GetCollider(1).motorTorque = power;
				}
				
				
			}
			
			switch(SetStyleofvehicle)
			{
			case SetCarStyle.Simple:
				MoveTheTyres();	
				break;
				
			case SetCarStyle.Chain:
				GetComponent<Animation>()["chainAnimation"].wrapMode = WrapMode.Loop;
				GetComponent<Animation>()["chainAnimation"].layer = 0;
				GetComponent<Animation>().Play("chainAnimation");
				GetComponent<Animation>()["chainAnimation"].speed = GetCollider(0).rpm * 6 * Time.deltaTime;
				break;
			}
			
			if(Time.timeSinceLevelLoad - timeToCollide > 0.5f && !isCollisionEnable)
			{
				isCollisionEnable = true;
			}
		}
		
	}
	
	
	
	
	
	public void stopAllSounds(){
		carIdle_audio.Stop();
	}
	/// <summary>
	/// The front hubs copy the steering angle, and each tyre rolls rpm*6*deltaTime degrees, because
	/// rpm times 360 over 60 gives degrees per second. For example, 100 rpm over a 0.02 s frame is
	/// 12 degrees. A dumper's six extra tyres alternate between rear wheels 2 and 3, so tyre needs
	/// ten entries then and four otherwise.
	/// </summary>
	public void MoveTheTyres()
	{
		frdisks[0].localRotation =  Quaternion.Euler(0,GetCollider(0).steerAngle,0);
		frdisks[1].localRotation =  Quaternion.Euler(0,GetCollider(1).steerAngle,0);
		tyre[0].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
		tyre[1].Rotate(GetCollider(1).rpm*6*Time.deltaTime,0,0);
		tyre[2].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
		tyre[3].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
		
		if(isDumper)
		{
			tyre[4].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
			tyre[5].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
			tyre[6].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
			tyre[7].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
			tyre[8].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
			tyre[9].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
			
		}
	}
	
	/// <summary>
	/// wheels needs at least four entries, each with a WheelCollider: 0 and 1 are the steered front
	/// wheels, and 2 and 3 are the driven rear wheels. The component is looked up again on every
	/// call.
	/// </summary>
	WheelCollider GetCollider(int n){
		return wheels[n].gameObject.GetComponent<WheelCollider>() ;
	}
	
	/// <summary>
	/// Clears the pedal flags and holds all four wheels with a brake torque of 0.9 times the mass,
	/// which is 18 times normal braking; a 2000 kg body gets 1800.
	/// </summary>
	public void Pause(bool val){
		
		isPaused = val;
		power = 0f;
		brake = 0f;
		apply_brakes = false;
		apply_gas = false;
		GetCollider(0).brakeTorque = (GetComponent<Rigidbody>().mass*0.9f);
		GetCollider(1).brakeTorque = (GetComponent<Rigidbody>().mass*0.9f);
		
		GetCollider(2).brakeTorque = (GetComponent<Rigidbody>().mass*0.9f);
		GetCollider(3).brakeTorque = (GetComponent<Rigidbody>().mass*0.9f);
		
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
		
		
		
	}
	
	void SetGameOverWithCrash(bool val){
		
		isGameOver = val;
		
	}
	
	
	/// <summary>
	/// A non-Terrain collision while iscollided is set is searched for a contact where either side
	/// is tagged Collider. The first such contact reports game over through the GameController on
	/// UiCamera and plays the crash sound. Collisions with Terrain, or any collision while
	/// iscollided is false, only restamp timeToCollide.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		if(iscollided && collision.collider.tag != "Terrain")
		{		
			for (int i = 0; i < collision.contacts.Length; i++)
			{
				ContactPoint contact = collision.contacts[i];
				
				if(contact.thisCollider.tag == "Collider" || contact.otherCollider.tag == "Collider")
				{
					
					GameObject get =  GameObject.Find("UiCamera"); 
					GameController controlScript = get.GetComponent<GameController>();
					controlScript.GameOverMessage(3);
					GetComponent<AudioSource>().PlayOneShot(crashsound);
					iscollided = false;
					break;
				}
			}
			
		}
		else	
		{
			timeToCollide = Time.timeSinceLevelLoad;
		}
	}	
	
	void OnCollisionStay(Collision collision)
	{
		
	}
	
	/// <summary>
	/// Checks the first touch only and returns false when there are no touches.
	/// </summary>
	bool isTouchDown()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
				return true;
		}
		return false;
	}
	
	bool isTouchMoved()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
				return true;
		}
		return false;
	}
	
	bool isTouchEnded()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
				return true;
		}
		return false;
	}
}
