using UnityEngine;

public class distance : MonoBehaviour {
    Vector3 currentpos;

	// Use this for initialization
	void Start () {
        currentpos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 delta = transform.position - currentpos;
        // Logs the rigidbody speed every frame; Start records the first position.
        Debug.Log(GetComponent<Rigidbody>().velocity.magnitude);
    }
}
