using UnityEngine;

public class rotateCam : MonoBehaviour {
    /// <summary>
    /// Holds a reference to centeralObject; Start and Update do nothing here.
    /// </summary>
    public GameObject centeralObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
