/*
 * Reveals this object's mesh when a trigger tagged Cultivate enters. A trigger tagged Watering
 * also swaps in the Watered material and retags the object as changed.
 */
using UnityEngine;

public class Cultivate : MonoBehaviour {
	
	public Material Watered;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Cultivate")
		{
			gameObject.GetComponent<MeshRenderer>().enabled = true;
		}
		if(other.gameObject.tag == "Watering")
		{
			gameObject.GetComponent<MeshRenderer>().material = Watered;
			gameObject.GetComponent<MeshRenderer>().enabled = true;
			transform.gameObject.tag = "changed";
		}
	}
}
