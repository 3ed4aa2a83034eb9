using UnityEngine;


public class LightEnabled : MonoBehaviour {
	public Light[] reverseLight ;
	private float startTime;
		// Use this for initialization
	void Start () {
		startTime = Time.time;
		
		
		}
	
	// Update is called once per frame
	void Update () 
	{
		  
	}
	
	
	void OnPreRender()
	{
		DisableTheLigh();
		
	}
	
	void DisableTheLigh()
	{

	// For the first 6 seconds after Start, the reverse lights are switched off before each render
	// by this camera.
	if(startTime+6f>Time.time)
	{
     foreach(Light l in reverseLight)
		{
			l.enabled =false;
		}
     }
	}
	
}
