/*
 * Attaches to a GameObject but does nothing, since Start and Update are empty.
 */
using UnityEngine;

public class AirportParking : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
