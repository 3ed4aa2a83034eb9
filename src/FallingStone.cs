/*
 * Plays a timed opening shot in which only fallCamera renders at first. fallingObject drifts for 6
 * seconds and this object spins for 10 seconds. After 11 seconds the other cameras return and this
 * object destroys itself.
 */
using UnityEngine;

public class FallingStone : MonoBehaviour {

	public GameObject fallingObject;
	public Camera fallCamera;
	public Camera mainCamera, secondCamera,uiCamera;

	
	void Start () {


		secondCamera.enabled=false;
		mainCamera.enabled = false;
		fallCamera.enabled = true;
		uiCamera.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Time.timeSinceLevelLoad restarts at zero on every scene load, so the sequence replays
		// after each restart.
		float time = Time.timeSinceLevelLoad;

		if(time < 6.0f)
		{
				
			fallingObject.transform.Translate (Vector3.forward *-0.01f);
		}

		if(time < 10.0f)
		{

			transform.Rotate (new Vector3 (1.2f, 0.0f, 2.5f));

		}

		if(time > 11.0f)
		{

			mainCamera.enabled = true;
			fallCamera.enabled = false;
			uiCamera.enabled = true;
			secondCamera.enabled=true;
			Destroy(transform.gameObject);
		}

	}
}
