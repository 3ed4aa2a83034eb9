using UnityEngine;

public class FanRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Time.fixedTime keeps growing, so the turn per frame grows as the level runs and does not
		// depend on frame rate.
		transform.Rotate (0, 0, Time.fixedTime * 5);
	}
}
