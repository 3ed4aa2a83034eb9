using UnityEngine;

public class PlaneAimation : MonoBehaviour {

	public GameObject AirPlane;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns this object to face AirPlane every frame, so AirPlane must be assigned.
		transform.LookAt(AirPlane.transform.position);
	}
}
