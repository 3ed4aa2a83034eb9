using UnityEngine;

public class CarSelectionSceneMultiresolution : MonoBehaviour {
	
	
	private GUITexture texture1;
	
	private GUITexture texture2;
	
	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		texture1 = GameObject.FindGameObjectWithTag("bg1").GetComponent<GUITexture>();
		// Offsets by half the screen each way so the background fills the screen around its
		// anchor. For example, 1280x720 gives (-640,-360,1280,720).
		Rect tempRect = new Rect(-(Screen.width/2),-(Screen.height/2),Screen.width,Screen.height);
		texture1.pixelInset = tempRect;
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
