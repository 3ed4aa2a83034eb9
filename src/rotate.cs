using UnityEngine;

public class rotate : MonoBehaviour {


	// Use this for initialization
	void Start () { 

	
	}
	
	// Update is called once per frame
	void Update () {
        // Spins 20 degrees per second about local Y, whatever the frame rate.
        transform.Rotate(0f, Time.deltaTime*20, 0f, Space.Self);
	}
}
