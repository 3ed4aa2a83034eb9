/*
 * Turns touches on two on-screen buttons into a steering value from about -1 to 1 in the static
 * SteeringEular, which other code can read. OnGUI draws the buttons and stores their rects, and
 * Update tests touches against those stored rects.
 */
using UnityEngine;
using oldUtil;
public class RotateArrow : MonoBehaviour {
	public Texture2D lefttex,Right;
	Rect LeftRect,RightRect;
	float Steeringtemp;
	bool left=false,right=false;
	public static float SteeringEular=0;
	bool draw=false;
	// Use this for initialization
	void Start () {
		// Static value, so it is cleared here in case an earlier instance left it set.
		SteeringEular=0;
	}
	
	// Update is called once per frame
	void Update () {
		for (int i=0; i<Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			// Touch y counts up from the bottom, while GUI rects count down from the top, so y is
			// flipped.
			Vector3 pos=new Vector3(touch.position.x,Screen.height-touch.position.y);
			if(touch.phase==TouchPhase.Began){
				// A touch on the left texture's rect sets right, which lowers the value.
				if (LeftRect.Contains (pos)) {
					right=true;
					left=false;
				}
				if (RightRect.Contains (pos)) {
					left=true;
					right=false;
				}
			}
			if(touch.phase==TouchPhase.Stationary){
				if (LeftRect.Contains (pos)) {
					right=true;
					left=false;
				}
				if (RightRect.Contains (pos)) {
					left=true;
					right=false;
				}
			}
			if(touch.phase==TouchPhase.Ended){
				// Lifting a finger from either button sets the value back to zero at once.
				if (LeftRect.Contains (pos)) {
					right=false;
					Steeringtemp=0;
					SteeringEular=0;
				}
				if (RightRect.Contains (pos)) {
					left=false;
					Steeringtemp=0;
					SteeringEular=0;
				}
			}
		}
		// The value moves 0.1 per frame, and the checks stop it near ±1.
		if (left==true && Steeringtemp<=1) {
			Steeringtemp+=0.1f;
			SteeringEular=Steeringtemp;
		}
		if (right==true && Steeringtemp>-1) {
			Steeringtemp-=0.1f;
			SteeringEular=Steeringtemp;
		}
	}
	void OnGUI(){
		// Offsets are given for an 800x480 layout and scaled to the current screen.
		LeftRect=new Rect(Screen.width-Utils.getX (780),Screen.height-Utils.getY (100),Utils.getX (lefttex.width),Utils.getY (lefttex.height));
		GUI.DrawTexture (LeftRect,lefttex);
		RightRect=new Rect(Screen.width-Utils.getX (650),Screen.height-Utils.getY (100),Utils.getX (Right.width),Utils.getY (Right.height));
		GUI.DrawTexture (RightRect,Right);
	}
}
