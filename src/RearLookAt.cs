/*
 * Each frame, points this object away from the target, with the position vector added to that
 * direction.
 */
using UnityEngine;

public class RearLookAt : MonoBehaviour {
	public Transform target;
	public Vector3 position;
	void Update () {

		Vector3 toObject=transform.localPosition-target.localPosition;

		
		Quaternion rotation=Quaternion.LookRotation(toObject+position);
		
		transform.localRotation=rotation;

	}
}
