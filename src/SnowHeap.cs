/*
 * Resets the heap to its starting Y scale whenever it moves while its world height is below a set
 * limit. It lets physics move it only while the object tagged ploughtruck is within 12 units.
 */
using UnityEngine;

public class SnowHeap : MonoBehaviour {
	Vector3 currentPosition;
	float startHeight;
	public Transform snoweffects;
	bool iScollided;
	float t;
	void Start () {
		currentPosition=transform.position;
		startHeight=transform.localScale.y;
		t=0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if((transform.position-currentPosition).magnitude>0.01f){
			if(transform.lossyScale.y<80.0498f){
				transform.localScale=new Vector3(transform.localScale.x,startHeight,transform.localScale.z);
				iScollided=true;
			}
		}
		// This is saved every frame, so the check above catches a move of more than 0.01 units
		// within a single frame.
		currentPosition=transform.position;
		if(Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("ploughtruck").transform.position)<12){
			GetComponent<Rigidbody>().isKinematic=false;
		}
		else{
			GetComponent<Rigidbody>().isKinematic=true;
		}
	}
}
