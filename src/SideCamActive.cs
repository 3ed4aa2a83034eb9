using UnityEngine;

public class SideCamActive : MonoBehaviour {
	public GameObject sideCam;
	private bool stay;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other) {
		// Enables the side camera when a collider tagged "CarAnchor" enters. Nothing here disables
		// it again.
		if (other.GetComponent<Collider> ().tag == "CarAnchor") {
			sideCam.SetActive(true);
		}
	}
	void onTriggerStay(Collider other) {
		if (other.GetComponent<Collider> ().tag == "CarAnchor") {
			stay = true;
		}
	}
}
