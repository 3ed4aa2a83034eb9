/*
 * Drives a four-wheel car from on-screen buttons: a click whose mouse ray hits a collider named
 * Race, Brake, rightsteering or leftsteering sets the gas and steering flags. Every frame those
 * flags set motor, brake and steer values on the WheelColliders under whels, and turn tyres and
 * fdisk to match. whels and tyres need four entries, and fdisk two.
 */
using UnityEngine;

public class wheels : MonoBehaviour {
	/// <summary>
	/// Stays true from a Race click until a Brake click, choosing the driving or braking branch
	/// each frame.
	/// </summary>
	private bool gas = new bool();
	public Transform[] tyres;
	public Transform[] whels;
	public Transform[] fdisk;
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	public  Camera hcamera;
	
	private bool rightmove= new bool();
	private bool leftmove= new bool();
	
	private Ray ray;
	private RaycastHit hit;
	// Use this for initialization
	void Start () {
	
		gas=false;
		
		GetComponent<Rigidbody>().centerOfMass = new Vector3(GetComponent<Rigidbody >().centerOfMass.x, -1.5f, GetComponent<Rigidbody>().centerOfMass.z);
		// Center_of_Mass is what holds after Start; Race and Brake later swap between it and
		// Center_of_Mass_Break.
		GetComponent<Rigidbody >().centerOfMass = Center_of_Mass;
		
	
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
		 ray = hcamera.ScreenPointToRay (Input.mousePosition);
		
		
		
		// Clicks that hit no collider change nothing, and button names are matched exactly as
		// written.
		if(Physics.Raycast (ray, out hit))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(hit.collider.name == "Race")
				{
					GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
					gas = true;
					rightmove= false;
						leftmove =false;
		
					}
					if(hit.collider.name == "Brake")
					{
						GetComponent<Rigidbody>().centerOfMass = Center_of_Mass_Break;
						gas = false;
						rightmove= false;
						leftmove =false;
					}
					
					if(hit.collider.name == "rightsteering")
					{
						rightmove = true;
						leftmove =false;
						}
						
					if(hit.collider.name == "leftsteering")
					{
						leftmove = true;
						rightmove= false;
					
					}
					
						
			
					
				}
			}
				
				// This clears steering only, wherever the pointer is; gas stays on until Brake is
				// tapped.
				if(Input.GetMouseButtonUp(0))
				{
					
					rightmove=false;
					leftmove = false;
					
					
					}
					
					
			
			if(gas == true)
					{
						
						print("motor torque is calling ");
					GetCollider(0).motorTorque = 10;
					GetCollider(1).motorTorque = 10;
					GetCollider(2).motorTorque = 10;
					GetCollider(3).motorTorque = 10;
					GetCollider(0).brakeTorque = 0;
					GetCollider(1).brakeTorque = 0;
					GetCollider(2).brakeTorque = 0;
					GetCollider(3).brakeTorque = 0;
			
						// Spins the tyre mesh by rpm × 15 × deltaTime degrees on its x axis, e.g.
						// 60 rpm at 0.02 s turns it 18 degrees; tyres spin only while gas is on.
						tyres[0].Rotate(GetCollider(0).rpm*15*Time.deltaTime,0,0);
						
						tyres[1].Rotate(GetCollider(1).rpm*15*Time.deltaTime,0,0);
						
						tyres[2].Rotate(GetCollider(2).rpm*15*Time.deltaTime,0,0);
						
						tyres[3].Rotate(GetCollider(3).rpm*15*Time.deltaTime,0,0);
						
						
						}
						
						
						else
						{
							print("break torque is calling ");
							// Not driving: motor torque is cut and 50 brake torque is held on
							// every wheel, every frame.
							GetCollider(0).motorTorque = 0;
					GetCollider(1).motorTorque = 0;
					GetCollider(2).motorTorque = 0;
					GetCollider(3).motorTorque = 0;
						GetCollider(0).brakeTorque = 50;
						GetCollider(1).brakeTorque = 50;
						GetCollider(2).brakeTorque = 50;
						GetCollider(3).brakeTorque = 50;
						
						
						
						}
			
						//this is just to collect rigth or left movemnts
						if(leftmove == true )
						{
							
							// Only colliders 2 and 3 steer, paired with fdisk[0] and fdisk[1];
							// leftmove wins if both flags are set.
							GetCollider(2).steerAngle = -6;
							GetCollider(3).steerAngle = -6;
							fdisk[0].localRotation = Quaternion.Euler(0,GetCollider(2).steerAngle,0);
							fdisk[1].localRotation = Quaternion.Euler(0,GetCollider(3).steerAngle,0);
							
							
							
							
							}
							else if(rightmove == true)
							{
							
								GetCollider(2).steerAngle = 6;
								GetCollider(3).steerAngle = 6;
								fdisk[0].localRotation = Quaternion.Euler(0,GetCollider(2).steerAngle,0);
								fdisk[1].localRotation = Quaternion.Euler(0,GetCollider(3).steerAngle,0);
								
								
								}
								else
								{
									GetCollider(2).steerAngle = 0;
								GetCollider(3).steerAngle = 0;
								fdisk[0].localRotation = Quaternion.Euler(0,GetCollider(2).steerAngle,0);
								fdisk[1].localRotation = Quaternion.Euler(0,GetCollider(3).steerAngle,0);
									}
		
		
		
		
		
		
		
	
	
	
	}
	/// <summary>
	/// Looks up the WheelCollider on whels[n] on each call; n runs from 0 to 3 here.
	/// </summary>
	private WheelCollider GetCollider(int n)
	{
		return whels[n].gameObject.GetComponent<WheelCollider>();
		}
}
