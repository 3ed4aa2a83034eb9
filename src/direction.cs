using UnityEngine;

public class direction : MonoBehaviour {
    public Transform point;
    Transform target;
	// Use this for initialization
	void Start () {
        target = point;
	}
	
	// Update is called once per frame
	void Update () {
        // Turns toward target every frame; target starts as point and is replaced by changeArrow.
        transform.LookAt(target);               //To look towards the vehicle always. This a Tracker object
	}

    ///Function that take sthe new transform position of vehicle and makes the arrown look with it.
    public void changeArrow(Transform newtarget)
    {
        target = newtarget;
    }
}
