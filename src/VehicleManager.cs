using UnityEngine;

/// <summary>
/// This Class is to enter which vehicles are used to be driven and gives camera which vehicle it should follow
/// </summary>
public class VehicleManager : MonoBehaviour {
	
	public int VehiclesToDrive;
	public GameObject[] SequenceOfVehicle;
	public GameObject[] SequenceOfParking;
	private int CurrentVehicle;
	GameObject CameraObj;
	// Use this for initialization
	void Start () {
		CameraObj=GameObject.Find("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

	/// <summary>
	/// Finds the first active vehicle among the first VehiclesToDrive, turns it off, turns on the
	/// next one and points the camera at it. SequenceOfVehicle needs an entry after the active
	/// index.
	/// </summary>
	public void EnableNextVehicle(){
		for (int i = 0; i < VehiclesToDrive; i++) {
			if(SequenceOfVehicle[i].activeSelf){
				SequenceOfVehicle[i].SetActive(false);
				SequenceOfVehicle[i+1].SetActive(true);
				CameraObj.GetComponent<SmoothFollow>().SetTarget(SequenceOfVehicle[i+1].transform);
				break;
			}
			
		}
	}

	public void DisableAndEnable(GameObject Previous,GameObject Next)
	{
		Previous.SetActive (false);
		// The camera is retargeted before Next is activated.
		CameraObj.GetComponent<SmoothFollow> ().SetTarget (Next.transform);
		Next.SetActive (true);
	}
}
