/*
 * Moves a first-person character with a joystick and bobs its inside camera. Update builds one
 * frame's displacement from the stick, adds a fall when not grounded, passes it to
 * CharacterController.Move and then clears it. Fence, vent and vent2 triggers knock the fence away
 * or open a door, start smoke, enable the fire's collider and later hide the pause button.
 */
using UnityEngine;
using System.Collections;

public class figherController : MonoBehaviour {
    public Joystick myjoystick;
    CharacterController cc;
    Vector3 position;
    public float speed;
    float runningSpeed;
    Quaternion TempRotation;
    Vector3 TempPosition;

    Vector3 pos;

    public Transform InsideCamera;

    public GameObject ventDoor;
	public GameObject woodDoor;
	public GameObject smoke;
    public GameObject fire;
    public GameObject pauseBtn;
	// Use this for initialization
	void Start () {
        cc = transform.GetComponent<CharacterController>();
        // This is fixed at start, so later changes to speed do not change the running speed.
        runningSpeed = speed * 2;
        TempRotation = transform.rotation;
        // This is the rest offset that the bob in FixedUpdate sways around.
        TempPosition = InsideCamera.transform.localPosition;
    }
    void FixedUpdate()
    {
        float yIntensity=0.4f;
        float xIntensity=0.4f;
      // The vertical sway runs twice as fast as the sideways one, with amplitude 0.3*0.4 = 0.12 up
      // and down and 0.2*0.4 = 0.08 sideways.
      float y = Mathf.Cos(Time.time * 10.0f * 1) * 0.3f * yIntensity;
      float x = Mathf.Sin(Time.time * 5.0f * 1.0f) * 0.2f * xIntensity;
    
      InsideCamera.transform.localPosition = Vector3.Lerp(InsideCamera.transform.localPosition, TempPosition + new Vector3(x, y, 0), Time.fixedDeltaTime * 4);
    }
	// Update is called once per frame
	void Update () {
        // A stick y between 0.2 and 0.9 walks, above 0.9 runs at double speed and below 0 walks
        // backward; other values add no move.
        if (myjoystick.position.y > 0.2f && myjoystick.position.y < 0.9f)
        {
            position = transform.forward * speed * Time.deltaTime;
        }
        if (myjoystick.position.y > 0.9f)
        {
            position = transform.forward * runningSpeed * Time.deltaTime;
        }
        if (myjoystick.position.y < 0f)
        {
            position = transform.forward * -speed * Time.deltaTime;
        }

        // Turns 2 degrees per frame, so the turning speed depends on the frame rate.
        if (myjoystick.position.x > 0.9f)
        {
            transform.Rotate(0, 2f, 0);
            
        }
        if (myjoystick.position.x < 0f)
        {
            transform.Rotate(0, -2f, 0);
            
        }
        Addgravity();
        cc.Move(position);
        // Cleared so the next frame starts from no movement.
        position = Vector3.zero;
	}



    void Addgravity()
    {
        if (!cc.isGrounded)
        {
            position.y -= Time.deltaTime * 10;
        }
    }

    void ForDesktop()
    {
        pos = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "fence")
        {
            col.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 2000.0f);
            Destroy(col.gameObject, 3);

        }
        if (col.gameObject.tag == "vent")
        {
          GameObject go=(GameObject)Instantiate(Resources.Load("brokenDoor"));
            ventDoor.SetActive(false);
            smoke.SetActive(true);
            fire.GetComponent<BoxCollider>().enabled=true;
            StartCoroutine(waitfortime());
            col.gameObject.SetActive(false);
		}
		if (col.gameObject.tag == "vent2") {
			GameObject go=(GameObject)Instantiate(Resources.Load("woodenDoor"));
			woodDoor.SetActive(false);
			smoke.SetActive(true);
            fire.GetComponent<BoxCollider>().enabled = true;
            StartCoroutine(waitfortime());
			Destroy (go, 2);
			col.gameObject.SetActive(false);
		}
    }
    IEnumerator waitfortime(){

		yield return new WaitForSeconds (6.0f);  
        pauseBtn.SetActive(false);
		
	}
}
