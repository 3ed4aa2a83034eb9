using UnityEngine;
using System.Collections;
using ConsoliDLL;

/// <summary>
/// Casts a 10-unit ray down each frame and reacts to the tag underneath; runs three tasks in order
/// through checkpoint triggers.
/// </summary>
public class TruckDetection : MonoBehaviour {
	RaycastHit hit;
	public GameObject Btnhull;
	public GameObject hull;
	public GameObject Btnwater;
	public GameObject pointArrow;
	public GameObject TractorPostion;
	public GameObject[] Tasks;
	public GameObject[] TriggerPostions;
	public GameObject HarvestingOver;
	public GameObject WaterParticles;
    public Material BeforeMat;
	/// <summary>
	/// A true entry means the task at that index still awaits completion.
	/// </summary>
	bool[] isHarvestComplete=new bool[4] {true,true,true,true};
	public bool isForWatering=false;
	private bool done=true;
	Component[] MeshRenderers;
	Component[] BoxColliderrs;
	int totalchild;
	// Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () {
		if( Physics.Raycast( transform.position, -Vector3.up, out hit, 10)){                    //Ray Traced to detect the plough 
			
			// The TruckOver marker is hidden so this fires once; it reports game over with reason
			// 2 and freezes the truck.
			if(hit.collider.tag=="TruckOver"){												//When tool truck is not placed propely, game is over
				hit.collider.gameObject.SetActive(false);
				GameObject.FindWithTag("Uicamera").GetComponent<GameController>().GameOverMessage(2);      // GameOver Function and for what reason(2 is for ploughing)
				Debug.Log("Game Over");
				gameObject.GetComponent<Rigidbody>().isKinematic=true;
			}
			
			// The marker is hidden, the truck snaps to TractorPostion, and the water or plough
			// button appears depending on isForWatering.
			if(hit.collider.tag=="TruckHarvest"){											//Any Equipment is placed 
                // 1 is for YellowBox
				GameObject.Find("UiCamera").GetComponent<GameController>().ShowDialoge(1);		//This function shows what the box is saying when it is placed
                hit.collider.gameObject.SetActive(false);
                transform.position=TractorPostion.transform.position;							//Set the plough truck to new postion
                transform.rotation=TractorPostion.transform.rotation;							
                pointArrow.SetActive(false);													//tracker arrow is set to false which is in front of the plough
                if (isForWatering)
                {
                    Btnwater.SetActive(true);
                }
                else
                {
                    Btnhull.SetActive(true);                                                //Show the ploughing equipments.
                }
                // Freezes the truck's physics for 2 seconds after the teleport.
                StartCoroutine (isKinematicForTime());
				
			}
			
			// This marker is not hidden, so the game-over call repeats every frame while the truck
			// stays over it.
			if(hit.collider.tag=="HarvestOver"){
				gameObject.GetComponent<Rigidbody>().isKinematic=true;
				GameObject.FindWithTag("Uicamera").GetComponent<GameController>().GameOverMessage(2);      // GameOver Function and for what reason(2 is for ploughing)
			}
			
		}
	}
	/// <summary>
	/// The caller must set done to true first. For ploughing, any disabled MeshRenderer in the task
	/// clears it; for watering, any child collider still tagged Cultivate clears it.
	/// </summary>
	void CheckTask(int taskNumbr){
		MeshRenderers = Tasks[taskNumbr].transform.GetComponentsInChildren<MeshRenderer>();
		BoxColliderrs = Tasks[taskNumbr].transform.GetComponentsInChildren<BoxCollider>();
		if(!isForWatering)
		{
			Debug.Log(done);
			foreach (MeshRenderer mycomponent in MeshRenderers) {             //Work was done
				if(!mycomponent.enabled) {
					done=false;
				}
			}
		}
		else{
			foreach (BoxCollider mycomponent in BoxColliderrs) {             //Work was done
				if(mycomponent.gameObject.tag=="Cultivate") {
                    Debug.Log("Material");
					done=false;
				}
			}
			Debug.Log(done);
		}
		// On completion the task's flag turns false so its checkpoint counts once; tasks 0 and 1
		// unlock the next task and trigger, and task 2 shows HarvestingOver.
		if (done) {        // if done then...
			if(taskNumbr==0){
				isHarvestComplete[0]=false;
				GameObject.Find("UiCamera").GetComponent<GameController>().ShowDialoge(2);
				Tasks[1].SetActive(true);
				TriggerPostions[1].SetActive(true);
			}
			if(taskNumbr==1){
				isHarvestComplete[1]=false;
				GameObject.Find("UiCamera").GetComponent<GameController>().ShowDialoge(3);
				Tasks[2].SetActive(true);
				TriggerPostions[2].SetActive(true);
			}
			if(taskNumbr==2){
				isHarvestComplete[2]=false;
				HarvestingOver.SetActive(true);
				Debug.Log("Game Over");
			}
		}
	}
	void OnTriggerEnter(Collider other)
    {
		// Each checkpoint is checked only while its task flag is still true.
		if (other.GetComponent<Collider>().tag == "CheckComplete1" && isHarvestComplete[0])
        {
			done=true;
			CheckTask(0);
		}
		
		if (other.GetComponent<Collider>().tag == "CheckComplete2" && isHarvestComplete[1])
        {
			done=true;
			CheckTask(1);
		}

		if (other.GetComponent<Collider>().tag == "CheckComplete3" && isHarvestComplete[2] )
        {
			done=true;
			CheckTask(2);
		}
	}
	IEnumerator isKinematicForTime(){
		GetComponent<Rigidbody>().isKinematic=true;
		yield return new WaitForSeconds(2f);
		GetComponent<Rigidbody>().isKinematic=false;
	}
}
