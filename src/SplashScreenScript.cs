/*
 * After 1.5 seconds, loads the scene at build index 1.
 */
using UnityEngine;

public class SplashScreenScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Invoke("replaceScene",1.5f);
	}

    void replaceScene()
    {
        Application.LoadLevel(1);
    }
}
