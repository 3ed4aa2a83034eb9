/*
 * Draws a handbrake texture in a fixed rectangle near the right edge of the screen while play is
 * running. Each frame it checks active touches against that rectangle. Both touch branches have
 * empty bodies, so a touch on the brake has no effect.
 */
using UnityEngine;
using oldUtil;

public class Handbrake : MonoBehaviour {

	public Texture2D Handbrakes;
	private Rect BrakeRect;
	void Start () {

		// The rectangle is placed through Utils.getX and getY but sized by the texture's own pixel
		// width and height.
		BrakeRect = new Rect(Screen.width-Utils.getX(130),Utils.getY(240),Handbrakes.width,Handbrakes.height);

	}

	void OnGUI()
	{
		if(!Counter.Complete && !GameController.isPaused && !GameController.isGameover){
		GUI.DrawTexture (BrakeRect,Handbrakes);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Counter.IsCameraAnimated && !Counter.Complete && !GameController.isPaused && !GameController.isGameover){
			for(int i=0;i<Input.touchCount;i++)
			{
				
				Touch t = Input.GetTouch(i);
				// GUI rectangles measure y from the top of the screen, while touch positions
				// measure it from the bottom. For example, a touch at y 100 on a 1080-high screen
				// is tested at 980.
				Vector3 touch = new Vector3(t.position.x, Screen.height-t.position.y);
				if(t.phase == TouchPhase.Began && BrakeRect.Contains(touch)) 
				{
				}
				
				if(t.phase == TouchPhase.Stationary && BrakeRect.Contains(touch))
				{
				}
				
				
			}
		}
	}
}
