using UnityEngine;

// this Class is to control the Traffic car movement
public class TrafficCarController : MonoBehaviour {
	public Transform[] wheels;     //Collider Objects
	public Transform[] frdisks;    //Disk Like Objects for animation
	public Transform[] tyre;       //Tyre objects to animate forward turn and wheels
	
	public float enginePower;         // Power of the engine
	public float power;               // For setting torque force to wheels
	public float brake;               // not used 
	public float steer;               // not used
	public bool isForwardGear;        // To move car forward
	private bool apply_gas;			// if this is kept false, car will stop running
	private bool apply_brakes;        // to stop the car and apply torque to back
	public Vector3 CenterOfMAss;      // To change center of mass of the collider objects
	[HideInInspector]public int waypoint;            // To set target in next position
	public Transform[] target;        // All targets the car should follow
	public Quaternion rotation;       // To store original rotation of car // not used
	public Transform temp;            // Current target
	private RaycastHit hit;
	public float AreaforChangePAth;   ///When the Car enters this region, distnce between the car and target positon, we change the target to next
	public float Rayheight;          /// To Detect Any Obstacle in front of it
	public float RightSensorlength; /// To detect objects in the right side
	public float distancrFromBody;  /// To Detect objects we keep it a distance from the body.
	public float LeftSensorlength;	/// To Detect objects in the left side.
	public float RightAngle;        /// To Determine the angle at which the ray la is to be casted
	public float LeftAngle;			/// To Determine the angle at which the ray la is to be casted
	public float divider = 30f;                                    /// Steer angles are casted from 270/steer
	public float maxSteer = 30f;

	// Use this for initialization
	void Start () {
		apply_gas=true;
		apply_brakes=false;
		// The saved steer value defaults to 15, giving a divider of 270 / 15 = 18.
		divider = 270f / (PlayerPrefs.GetInt("steer", 15));           // We use angle like 270 or 360 so we take 270
		GetComponent<Rigidbody>().centerOfMass = CenterOfMAss;                        // To Set Center of mass

	}
	
	// Update is called once per frame
	void Update () {
		// The front ray is cast 10 units from Rayheight above the pivot, and any hit stops the
		// gas. The side rays are tried only when the front misses, and they ignore Grass and
		// Street.
		if (Physics.Raycast(transform.position + transform.up * Rayheight, transform.forward, out hit, 10))  
		{                                              
			Debug.DrawLine(transform.position + transform.up * Rayheight, hit.point, Color.red);
			if (hit.collider.gameObject)
			{
				apply_gas = false;
			}
			
		}else if(Physics.Raycast(transform.position + transform.right*RightSensorlength + transform.forward*distancrFromBody + transform.up * Rayheight, Quaternion.AngleAxis(RightAngle, transform.up) * transform.forward , out hit, 10))
		{
			Debug.DrawLine(transform.position+transform.right*RightSensorlength + transform.forward*distancrFromBody + transform.up * Rayheight, hit.point, Color.red);
			if(hit.collider.tag !="Grass" && hit.collider.tag !="Street")
				apply_gas=false;						 
		}else if(Physics.Raycast(transform.position-transform.right*LeftSensorlength+transform.forward*distancrFromBody + transform.up * Rayheight,Quaternion.AngleAxis(-LeftAngle, transform.up) * transform.forward , out hit, 10))
		{
			Debug.DrawLine(transform.position-transform.right*LeftSensorlength + transform.forward*distancrFromBody + transform.up * Rayheight, hit.point, Color.red);
			if(hit.collider.tag !="Grass" && hit.collider.tag !="Street")
				apply_gas=false;
		}
		
		// apply_gas is set back to true at the end of each frame, so braking lasts only while a
		// sensor reports a hit.
		if(!apply_gas)
		{
			BrakesTheCAr();
		}
		
		if (apply_gas) {
			// power is reset every frame because CollidersPower scales it in place; e.g.
			// enginePower 500 gives a motor torque of 300.
			power = 0.6f;
			
			CollidersPower();
			WheelRotation();
			
			temp = target [waypoint];
		}
		apply_gas = true;
		SteerTheCar ();
		
	}
	/// <summary>
	/// Wheels indices 0 to 3 are used, so wheels needs four entries that carry WheelColliders.
	/// </summary>
	WheelCollider GetCollider(int n){
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	void SteerTheCar(){
		// The target is flattened to the car's height so height differences do not change the
		// direction or the switch distance.
		Vector3 relvec = new Vector3 (target [waypoint].transform.position.x, transform.position.y, target [waypoint].transform.position.z);
		// To get the Forward direction to the point
		Vector3 relativePoint = transform.InverseTransformPoint(relvec);

		// Getting the direction to turn the car (Right or left)
		float steer = ((relativePoint.x)/relativePoint.magnitude) * 25f;       //Scaled to a range of 25

		// Inside AreaforChangePAth the waypoint advances and wraps to 0 after the last one, so the
		// route loops.
		if (relativePoint.magnitude < AreaforChangePAth) {                          //If so change to one
			
			if (waypoint < target.Length) {
				waypoint++;
			}
			if (waypoint == target.Length) {
				waypoint = 0;
			}
		}
        // The car is turned by rotating its transform toward the target at a rate of 2 per second,
        // not by wheel steer angles.
        Quaternion lookAt = Quaternion.LookRotation(new Vector3(target[waypoint].transform.position.x, transform.position.y, target[waypoint].transform.position.z) - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, lookAt, Time.deltaTime * 2);
	}
	void CollidersPower(){
		power = power*enginePower*1.0f;                                     /// Guess it makes the power to turn into torque
		GetCollider(0).brakeTorque = 0;
		GetCollider(1).brakeTorque = 0;
		GetCollider(2).brakeTorque = 0;
		GetCollider(3).brakeTorque = 0;
		GetCollider(0).motorTorque = power;
		GetCollider(1).motorTorque = power;
		GetCollider(2).motorTorque = power;
		GetCollider(3).motorTorque = power;
	}
	void BrakesTheCAr(){
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
		// Brake torque per wheel is half the rigidbody mass, e.g. mass 1200 gives 600.
		GetCollider(0).brakeTorque = GetComponent<Rigidbody>().mass*0.5f;
		GetCollider(1).brakeTorque = GetComponent<Rigidbody>().mass*0.5f;
		GetCollider(2).brakeTorque = GetComponent<Rigidbody>().mass*0.5f;
		GetCollider(3).brakeTorque = GetComponent<Rigidbody>().mass*0.5f;
	}
	/// <summary>
	/// rpm times 6 is degrees per second (360 / 60), and times deltaTime gives this frame's spin.
	/// </summary>
	void WheelRotation(){                                      
		///To rotate the wheel with the right speed. Rpm means the speed of the wheel
		tyre [0].Rotate (GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [1].Rotate (GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [2].Rotate (GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [3].Rotate (GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
    }
}
