/*
 * Stretches a sprite's horizontal scale and x position by 480/800 times the screen's
 * width-to-height ratio. Start applies this once to its own object, and it forces landscape first.
 * The static MultiScaleX applies the same factor only to the x position of the object passed to
 * it.
 */
using UnityEngine;

// Put this script in the same gameobject with your Sprite Renderer.
public class MultiresolutionObject : MonoBehaviour
{
	public float x ;
	public float y;
	private SpriteRenderer render;
	// Use this for initialization
	void Start () 
	{
		Screen.orientation = ScreenOrientation.Landscape;
		
		render = gameObject.GetComponent< SpriteRenderer > ().GetComponent<Renderer>() as SpriteRenderer;
		Vector3 sizeX = Camera.main.WorldToScreenPoint( render.transform.localScale );
		float sreenScalingFactorWidth = Screen.width;
		float sreenScalingFactorHeight = Screen.height;
		float scaleValueX = transform.localScale.x;
		float scaleValueY = transform.localScale.y;
		 float ratio = (scaleValueX * 480f/800f) * sreenScalingFactorHeight  / sreenScalingFactorWidth;  
		  // Only newWidth is written back to the transform. With an x scale of 1 on a 1920x1080
		  // screen, 1 * 0.6 * 1.778 gives about 1.07, and on an 800x480 screen the factor is
		  // exactly 1.
		  float newWidth = (scaleValueX * (480f/800f)) * (sreenScalingFactorWidth/sreenScalingFactorHeight);
		  float newWidth2 = (scaleValueX * (800f/480f)) * (sreenScalingFactorWidth/sreenScalingFactorHeight);
		  float ratio2  =(scaleValueX * (800f/480f)) * sreenScalingFactorHeight  / sreenScalingFactorWidth;
		  
		 float ratiYx = (scaleValueY * (480f/800f) ) *  sreenScalingFactorHeight / sreenScalingFactorWidth;
		 float newWidthY = (scaleValueY * (480f/800f) ) * (sreenScalingFactorWidth/sreenScalingFactorHeight);
		float newWidthYH = (scaleValueY * (800f/480f) ) * (sreenScalingFactorWidth/sreenScalingFactorHeight);
		  float ratioY2  =(scaleValueY * (800f/480f)) * sreenScalingFactorHeight  / sreenScalingFactorWidth;
		 
		transform.localScale = new Vector3(newWidth,transform.localScale.y, transform.localScale.z);
		
		// The position gets the same factor, so an object at x 5 on a 1920x1080 screen moves to
		// about 5.33.
		float newXPosition = transform.localPosition.x * 480f/800f * (float)Screen.width/(float) Screen.height;
		transform.localPosition = new Vector3(newXPosition, transform.localPosition.y
		                                      ,transform.localPosition.z);
	}
	
	public static void MultiScaleX(GameObject obj)
	{
		float newXPosition = obj.transform.localPosition.x * 480f/800f * (float)Screen.width/(float) Screen.height;
		obj.transform.localPosition = new Vector3(newXPosition, obj.transform.localPosition.y
		                                      ,obj.transform.localPosition.z);
	}
	
}
