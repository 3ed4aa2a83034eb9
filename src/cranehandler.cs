/*
 * Casts a ray 11 units straight down every frame. The first time it lands on an object named
 * loadParking, it swaps the pick marker for the drop marker and freezes the body upright.
 */
using UnityEngine;

public class cranehandler : MonoBehaviour {
    public Camera Hcamera;
    RaycastHit hit;
    bool isAnimated=false;
    public GameObject pickParking;                          //Keep Them Both right
    public GameObject dropParking;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Ray ray = Hcamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(transform.position, -Vector3.up, out hit, 11f))
        {
            Debug.DrawRay(transform.position, -Vector3.up, Color.red);
            if (hit.collider.gameObject.name == "loadParking" && !isAnimated)
            {
                // This is set first so the swap runs only once, even while the ray keeps hitting
                // loadParking.
                isAnimated = true;
                pickParking.SetActive(false);
                dropParking.SetActive(true);
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }
}
