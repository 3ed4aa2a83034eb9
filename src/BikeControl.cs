using UnityEngine;

/// <summary>
/// Sits beside RotateArrow on the bike_control objects and steers the car from its arrows.
/// </summary>
public class BikeControl : MonoBehaviour {
	public CarController car;

	// Update is called once per frame
	void Update () {
		car.steer = RotateArrow.SteeringEular * car.maxSteer;
	}
}
