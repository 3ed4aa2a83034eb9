/*
 * Each frame, casts a ray straight down from this object. On hitting a TruckOver-tagged collider,
 * it hides that object, freezes this Rigidbody and reports result 2 to GameController.
 */
using UnityEngine;

public class DumperDetection : MonoBehaviour {

		
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
			if (Physics.Raycast(transform.position, Vector3.down, out hit))
			{
				if(hit.collider.tag == "TruckOver")
				{
					
						hit.collider.gameObject.SetActive(false);
					GetComponent<Rigidbody>().isKinematic=true;
						GameObject.FindWithTag("Uicamera").GetComponent<GameController> ().GameOverMessage (2);
					             
				}
			}
		}	
}
