using UnityEngine;

public class distanceActivateBar : MonoBehaviour {
    public Transform heap;
    public GameObject Bars;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Bars show within 15 units of the heap and hide otherwise; once the heap is destroyed,
        // the bars keep their last state.
        if (heap && transform)
        {
            if (Vector3.Distance(transform.position, heap.position) < 15)              //Distance between the plough and the target
            {
                Bars.SetActive(true);                                                    //To Show the green bars when it is nearby the heap


            }
            else
            {
                Bars.SetActive(false);
            }
        }
	}
}
