/*
 * Tilts this transform's pitch by dragging a touch or the mouse inside a central screen box. A
 * press records the start point and the current angles, and dragging sets an offset. Each frame
 * the vertical part of that offset is added to the saved pitch and clamped to -19..20 degrees, and
 * yaw and roll are reset to zero.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	private Vector3 StartPos;
	private Vector2 TouchStartPos;
	private Vector3 delta;
	private Vector3 currentAngle;

	private Rect TouchRect;

	void Start () {
		// The box is half the screen in each direction and centred, so on 1920x1080 it spans x
		// 480..1440 and y 270..810.
		TouchRect = new Rect(Screen.width/2 * 0.5f,Screen.height/2 * 0.5f,Screen.width/2,Screen.height/2);
	}

	void Update () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			for(int i = 0; i < Input.touchCount; i++)
			{
				Touch t =  Input.GetTouch(i);
				if(t.phase == TouchPhase.Began && CheckInsideArea(t.position))
				{
					TouchStartPos = Input.GetTouch(i).position;
					currentAngle = transform.localEulerAngles;
					delta = Vector3.zero;
				}
				if(t.phase == TouchPhase.Moved && CheckInsideArea(t.position))
				{
					delta = Input.GetTouch(i).position - TouchStartPos;
				}
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0) && CheckInsideArea(Input.mousePosition))
			{
				StartPos = Input.mousePosition;
				currentAngle = transform.localEulerAngles;
			}
			// The mouse offset is negated, so dragging down tilts up; the touch offset keeps its
			// sign.
			if(Input.GetMouseButton(0) && CheckInsideArea(Input.mousePosition))
				delta = -(Input.mousePosition - StartPos);
		}

		// The saved pitch reads back as 0..360, so a tilt of -10 comes back as 350 and is taken as -10.
		float x = Mathf.DeltaAngle(0f,currentAngle.x) + delta.y;
		
		Debug.Log(x);
		transform.localEulerAngles = new Vector3(Mathf.Clamp(x,-19f,20f),0f,0f);
	}
	
	void OnGUI()
	{
	}


	bool CheckInsideArea(Vector2 position)
	{
		// Input positions count y from the bottom but the rect counts from the top, so y is
		// flipped first.
		return TouchRect.Contains(new Vector2(position.x,Screen.height - position.y));
	}
}
