using UnityEngine;

/// <summary>
/// Hooks a towed car to the truck: on anchor contact, adds a CharacterJoint to the truck linked to
/// this car's rigidbody, then removes this component.
/// </summary>
public class Toejoint : MonoBehaviour {
    public Transform AnchorPoint;
    public GameObject backWheels;
    public GameObject SideCamera;
    public GameObject cameraPoint;
    /// <summary>
    /// Static, so it is shared by every instance and set back to false by each Start.
    /// </summary>
    public static bool loci = false;
    GameObject arow;
	// Use this for initialization
    void Start()
    {
        loci = false;
    }
    void OnTriggerExit(Collider other)
    {
        if ( other.GetComponent<Collider>().tag == "side")
        {
            SideCamera.SetActive(false);
        }
    }
    void OnCollisionStay(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            if (contact.thisCollider.tag == "CarAnchor" && contact.otherCollider.tag=="TruckAnchor")
            {
                loci = true;
                Debug.Log(loci);
                // The joint goes on the parent of the TruckAnchor collider; the break below stops
                // the other contacts of this collision, and Destroy(this) later collision frames,
                // from adding more joints.
                CharacterJoint charJoint = contact.otherCollider.transform.parent.gameObject.AddComponent<CharacterJoint>();        //Adding the joint
                // Applying settings to the joint
                charJoint.anchor = AnchorPoint.transform.localPosition;
                charJoint.connectedBody = transform.GetComponent<Rigidbody>();
                charJoint.autoConfigureConnectedAnchor = true;

                transform.GetComponent<Rigidbody>().isKinematic = false;
                charJoint.axis = new Vector3(0.0f, 1.0f, 0.0f); // To set an axis
                charJoint.swingAxis = new Vector3(0.0f, 1.0f, 0.0f);// rotational Axis
                // SoftJointLimit is a struct, so each limit is read, changed and written back.
                // Twist is held to ±30 degrees and swing1 to 30 degrees.
                SoftJointLimit temp = charJoint.highTwistLimit;
                temp.limit = 30.0f;
                charJoint.highTwistLimit = temp;

                temp = charJoint.lowTwistLimit;
                temp.limit = -30.0f;
                charJoint.lowTwistLimit = temp;
                temp = charJoint.swing1Limit;
                temp.limit = 30.0f;
                charJoint.swing1Limit = temp;
                backWheels.SetActive(false);
                Destroy(AnchorPoint.gameObject);
                SideCamera.SetActive(false);
                cameraPoint.SetActive(false);
                Destroy(this);
                break;
            }
        }
    }
}
