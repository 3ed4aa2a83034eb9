using UnityEngine;

public class CollisionLogger : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnCollisionEnter(Collision other)
	{
		Debug.Log("collision");
		// Only logs, adding a second line for objects tagged bag.
		if(other.gameObject.tag =="bag")
		{
			Debug.Log("boxxxed");
		}
	}
}
