using UnityEngine;

public class Arrow : MonoBehaviour {

	public Transform arrow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns this object every frame so its forward axis points at the arrow target.
		transform.LookAt (arrow);

	}
}
