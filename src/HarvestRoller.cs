using UnityEngine;

public class HarvestRoller : MonoBehaviour {

	public GameObject Roller;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns at 90 degrees per second while this script is enabled; GameController turns the
		// script on and off.
		Roller.transform.Rotate (90 * Time.deltaTime, 0, 0);

	}
}
