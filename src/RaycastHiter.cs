/*
 * Casts three sensor rays each frame, each starting distancrFromBody ahead of the object. One ray
 * points straight ahead, one is shifted right and turned RightAngle degrees about the up axis, and
 * one is shifted left and turned by -LeftAngle. Each hit is drawn as a red debug line and its
 * collider name is logged.
 */
using UnityEngine;

public class RaycastHiter : MonoBehaviour {
    private RaycastHit hit;
    public float distancrFromBody;
    public float SensorLength;
    private Vector3 pos;

    public float RightAngle;
    public float LeftAngle;

    public float RightSensorlength;
    public float LeftSensorlength;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        CenterSensor();
	}

    private void CenterSensor()
    {
        pos = transform.forward;
        if (Physics.Raycast(transform.position + transform.forward * distancrFromBody, pos, out hit, SensorLength))
        {
            Debug.DrawLine(transform.position + transform.forward * distancrFromBody, hit.point, Color.red);
            Debug.Log(hit.collider.name);
        }
        // The side offset and the turn are set separately: RightSensorlength moves the origin
        // sideways and RightAngle rotates the direction. All three rays share SensorLength as
        // their maximum distance.
        if (Physics.Raycast(transform.position + transform.right * RightSensorlength + transform.forward * distancrFromBody, Quaternion.AngleAxis(RightAngle, transform.up) * transform.forward, out hit, SensorLength))
        {
            Debug.DrawLine(transform.position + transform.right * RightSensorlength + transform.forward * distancrFromBody, hit.point, Color.red);
            Debug.Log(hit.collider.name);
        }
        if (Physics.Raycast(transform.position - transform.right * LeftSensorlength + transform.forward * distancrFromBody, Quaternion.AngleAxis(-LeftAngle, transform.up) * transform.forward, out hit, SensorLength))
        {
            Debug.DrawLine(transform.position - transform.right * LeftSensorlength + transform.forward * distancrFromBody, hit.point, Color.red);
            Debug.Log(hit.collider.name);
        }
    }
}
