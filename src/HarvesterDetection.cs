/*
 * Handles a truck's harvest run by raycasting downward each frame. Landing on a TruckHarvest
 * marker hides it, reveals the parking, dumper and harvest-button objects, and moves the truck to
 * StartPostion. Landing on a TruckOver marker finishes the run only when no child of FieldsToCrop
 * is still active. It then moves the truck to EndPostion, plays the crop effects and, 3 seconds
 * later, reports result 2 to GameController.
 */
using UnityEngine;
using System.Collections;

public class HarvesterDetection : MonoBehaviour {

	public GameObject FieldsToCrop, PointArrow,OverParking,Dumper,StartPostion,EndPostion;
	public GameObject CropParticles,InsideHump;
	public GameObject BtnHarvest;
	
	RaycastHit hit;
	bool done = true;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Physics.Raycast(transform.position,Vector3.down,out hit))
		{
			if(hit.collider.tag == "TruckHarvest")
			{
				
				hit.collider.gameObject.SetActive(false);
				PointArrow.SetActive(false);
				OverParking.SetActive(true);
				Dumper.SetActive(true);
				BtnHarvest.SetActive(true);
				
				// The Rigidbody is held kinematic for 2 seconds after the teleport, so physics
				// does not act on the truck as it lands in place.
				transform.position = StartPostion.transform.position;
				transform.rotation = StartPostion.transform.rotation;
				StartCoroutine(isKinematicForTime());
				
			}

			if(hit.collider.tag == "TruckOver")
			{
				// done is reset to true before CheckTask runs. Without the reset, one earlier
				// failed check would block the finish for good.
				done = true;
				CheckTask();
				
				if(done)
				{
					hit.collider.gameObject.SetActive(false);
					
					transform.position = EndPostion.transform.position;
					transform.rotation = EndPostion.transform.rotation;
					CropParticles.SetActive(true);
					InsideHump.SetActive(true);
					GetComponent<Rigidbody>().isKinematic=true;
					StartCoroutine(GameOverAfterTime());
				}
				
			}
		}
	}

	void CheckTask()
	{
		// Any single active child keeps done false, so every field child must be deactivated
		// first.
		foreach(Transform g in FieldsToCrop.transform)
		{
			if(g.gameObject.activeSelf)
			{
				done = false;
			}
		}

		Debug.Log(done);
	}

	IEnumerator isKinematicForTime()
	{
		GetComponent<Rigidbody> ().isKinematic=true;

		yield return new WaitForSeconds(2f);

		GetComponent<Rigidbody> ().isKinematic=false;

	}

	IEnumerator GameOverAfterTime()
	{

		yield return new WaitForSeconds(3f);

		CropParticles.SetActive(false);

		GameObject.FindWithTag("Uicamera").GetComponent<GameController>().GameOverMessage(2);
		

	}
}
