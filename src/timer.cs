using UnityEngine;

/// <summary>
/// Level countdown: elapsed time is Time.timeSinceLevelLoad minus the start mark and minus the
/// total time spent paused.
/// </summary>
public class Timer : MonoBehaviour
{
    bool isStarted;
    bool isPaused;

    double start = -1.0;
    double startTime = -1.0;
    double seconds = -1.0;
    double start_paused_seconds = -1.0;
    double paused_seconds = -1.0;
    float timeDelay;

    GameObject TimeForDisplay;
    TextMesh TM;

    public void reset()
    {
        this.isStarted = false;
        this.start_paused_seconds = 0.0;
        this.paused_seconds = 0.0;
        this.isPaused = false;
        start = Time.timeSinceLevelLoad;
        startTime = 0.0;
    }
	// Update is called once per frame
	void Update () {
        // Toggle is true at most once per timeDelay seconds, and each time it is true the level
        // ends with reason 1 (out of time).
        if (Toggle() && !GameController.isGameover)                   //If Time is more than the required time then execute the func
        {
            PlayerPrefs.SetInt("time" ,(int)seconds);
            GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(1); // 1 is for game over due to time
        }
        if (!isPaused && !GameController.isGameover)
        {
            // The displayed value is the level's limit, looked up by scene index, minus whole
            // elapsed seconds, e.g. limit 120 and 45.7 s elapsed shows 75.
            int tm = GameController.timePerLevel[Application.loadedLevel] - (int)seconds;
            TM.text = tm.ToString();                                  //Show time on game UI
            PlayerPrefs.SetInt("time", (int)seconds);
        }
        
	}

    public void Start()
    {
        
        TimeForDisplay = GameObject.Find("TimerDisplay");               //find the time object
        TM = TimeForDisplay.GetComponent<TextMesh>();                   //Get Text mesh from the Object
        // reset clears isStarted, so it must run before isStarted is set true below.
        reset();                                                        //execute the reset function resets every details of time takes updates start time
        startTime = 0.0;                                                
        start = Time.timeSinceLevelLoad;
        isStarted = true;
        isPaused = false;                                               //Set the pause to false
    }
    public void pause()
    {
        
        // pause stores when the pause began; resume adds that gap to paused_seconds, so several
        // pauses add up.
        start_paused_seconds = Time.timeSinceLevelLoad;             //If we Pause this time takes to set timeSinceLevelLoad to time
        
        isPaused = true;                                            //If the game is paused Is paused is True. Works when game function is on
    }
    public void resume()
    {
        isPaused = false;                                           //Game Time has been resumed
        Debug.Log("Resume Called"); 
        paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds ;
    }
    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }
    public void Increment(float t)
    {
        // Moves the start mark later, which shrinks elapsed time; if the mark passes the current
        // time, the timer restarts from now.
        start += t;
        if (start > Time.timeSinceLevelLoad)
        {
            reset();
        }
    }
    public void Decrement(float t)
    {
        // Moves the start mark earlier, which grows elapsed time; a negative mark restarts the
        // timer.
        start -= t;
        if (start < 0)
        {
            reset();
        }
    }
    /// <summary>
    /// While paused, returns the last value computed before the pause, truncated toward zero.
    /// </summary>
    public int GetElapsedTime()
    {
        if (!isPaused)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;                     //we need real time to start and end time which will help a get a timer with ms level accuracy  
                                                                                                    //subtracting paused seconds to make the game pause and run without  
                                                                                                    //any issues as it displays both elapsed and run series
            return (int)seconds;
        }

        return (int)seconds;
    }
    public float GetElapsedSeconds()
    {
        if (!isPaused)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            return (float)seconds;
        }
        

        return (float)seconds;
    }
    /// <summary>
    /// Also refreshes seconds. startTime keeps the elapsed value at the last true result, so the
    /// next true needs another full timeDelay.
    /// </summary>
    public bool Toggle()
    {       
        if (!isPaused)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds; 
            if (seconds - startTime >= timeDelay)
            {
                startTime = seconds;
                return true;
            }

            return false;
           
        }
        return false;
    }

}
