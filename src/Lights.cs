/*
 * Blinks a light object. It stays on for DipperDelay seconds from the cycle start, then stays off
 * for about the same span, and then current is reset to now, which starts the cycle again.
 */
using UnityEngine;

public class Lights : MonoBehaviour {
	public GameObject light;
	float current;
	public float DipperDelay;
	float lastOnTime;
	float temp2;
	// Use this for initialization
	void Start () {
		current = Time.time;
		lastOnTime = 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
		if(current + DipperDelay > Time.time)
		{
			light.SetActive(true);
			lastOnTime = Time.time;
		}
		else if(current < Time.time)
		{
			if(lastOnTime + DipperDelay > Time.time)
				light.SetActive(false);
			else
				current = Time.time;
			 
		}
	}
}
