using UnityEngine;

/// <summary>
/// The steering wheel: dragged round its screen centre, it turns up to 270 degrees either way and
/// sets the car's steer from that turn; released, both go back to 0.
/// </summary>
public class Rotation : MonoBehaviour {
	public Camera hcamera;
	public CarController car;
	RaycastHit hit;
	bool held;
	float lastAngle, totalRotation;
	Quaternion startRotation;

	void Start () {
		startRotation = transform.localRotation;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(hcamera.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == gameObject)
		{
			held = true;
			lastAngle = PointerAngle();
		}
		if(held && Input.GetMouseButton(0))
		{
			float angle = PointerAngle();
			// Screen angles grow anticlockwise, so a clockwise drag adds to the turn and steers right.
			totalRotation = Mathf.Clamp(totalRotation - Mathf.DeltaAngle(lastAngle, angle), -270f, 270f);
			lastAngle = angle;
		}
		else
		{
			held = false;
			totalRotation = 0;
		}
		transform.localRotation = startRotation * Quaternion.Euler(0, 0, -totalRotation);
		car.steer = Mathf.Clamp(totalRotation / car.divider, -car.maxSteer, car.maxSteer);
	}

	float PointerAngle()
	{
		Vector3 centre = hcamera.WorldToScreenPoint(transform.position);
		return Mathf.Atan2(Input.mousePosition.y - centre.y, Input.mousePosition.x - centre.x) * Mathf.Rad2Deg;
	}
}
