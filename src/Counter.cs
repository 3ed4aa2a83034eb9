using UnityEngine;

public class Counter : MonoBehaviour {
	
	// GUI text used to display the actual seconds count.
	public TextMesh SecondsDisplay;
	// How long to show the text for.
	public float delaytime;
	
	// The starting timestamp for our counter.
	private float startTime;
	
	// The time at which the displayed count advances next.
	private float offsetSeconds;
	
	private float counters;
	/// <summary>
	/// Static, so it is shared by every Counter and set from outside to start counting.
	/// </summary>
	public static bool Complete;
	
	public static bool IsCameraAnimated;
	
	
	// Use this for initialization
	void Start () {
		
		// Statics survive scene loads, so this is reset on each start.
		IsCameraAnimated = false;
		
		
		// Grab the current time.
		startTime = Time.time;
		
		// Set the initial seconds offset to 1.  We'll use this to gauge time passing.
		offsetSeconds = 1;
		counters = 1;
		Complete = false;
		
		SecondsDisplay.color = Color.red;
	}
	
	public void SetTimeAgain()
	{
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Complete == true)
		{
			// Hides the text delaytime seconds after startTime; SetTimeAgain restarts that window.
			if(startTime + delaytime<Time.time)
			{
				SecondsDisplay.gameObject.SetActive(false);
				
				Complete = false;
			}
			
			// Advances at most once per second, showing 1, 2, 3 and so on, starting once Time.time
			// passes 1.
			if(offsetSeconds < Time.time)
			{
				// Set the new offset one second past the current time.
				offsetSeconds = Time.time + 1;
				
				// Set our UI text to display our final calculations.
				SecondsDisplay.text = (counters).ToString();
				
				counters ++;
				
			}
		}
	}
}
