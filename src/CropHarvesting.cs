using UnityEngine;

public class CropHarvesting : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		// Wheat is deactivated rather than destroyed.
		if(other.gameObject.tag == "Wheat")
			other.gameObject.SetActive(false);
	}
	
	
}
