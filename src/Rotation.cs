using UnityEngine;

/// <summary>
/// The steering wheel: dragged round its screen centre, it turns up to 270 degrees either way and
/// sets the car's steer from that turn; released, both go back to 0. With touches it follows the
/// finger that began on the wheel, whichever touch that is, until it ends; else the mouse.
/// </summary>
public class Rotation : MonoBehaviour {
	public Camera hcamera;
	public CarController car;
	RaycastHit hit;
	bool held;
	int fingerId;
	float lastAngle, totalRotation;
	Quaternion startRotation;

	void Start () {
		startRotation = transform.localRotation;
	}

	// Update is called once per frame
	void Update () {
		Vector2 pointer = Input.mousePosition;
		bool pressed = Input.GetMouseButton(0);
		if(Input.touchCount > 0)
		{
			pressed = false;
			for(int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if(!held && touch.phase == TouchPhase.Began && IsOnWheel(touch.position))
				{
					held = true;
					fingerId = touch.fingerId;
					lastAngle = PointerAngle(touch.position);
				}
				if(held && touch.fingerId == fingerId)
				{
					pointer = touch.position;
					pressed = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
				}
			}
		}
		else if(Input.GetMouseButtonDown(0) && IsOnWheel(pointer))
		{
			held = true;
			lastAngle = PointerAngle(pointer);
		}
		if(held && pressed)
		{
			float angle = PointerAngle(pointer);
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

	bool IsOnWheel(Vector2 point)
	{
		return Physics.Raycast(hcamera.ScreenPointToRay(point), out hit) && hit.collider.gameObject == gameObject;
	}

	float PointerAngle(Vector2 point)
	{
		Vector3 centre = hcamera.WorldToScreenPoint(transform.position);
		return Mathf.Atan2(point.y - centre.y, point.x - centre.x) * Mathf.Rad2Deg;
	}
}
