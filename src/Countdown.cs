using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour
{
    public float timeValue = 7.0f;
    public Text timerText;

    void Update()
    {
        // time is more than 0 then count down
        if(timeValue > 0) 
        {
            timeValue -= Time.deltaTime;
        } 
        else // Remaining time is 0 or less
        {
            // Clamps at zero so the last frame's overshoot never counts below zero.
            timeValue = 0;
        }
        DisplayTime(timeValue);
    }

    void DisplayTime(float timeToDisplay)
    {
         // makes sure our timer display doesnt go into negatives
        if(timeToDisplay < 0) 
        {
            timeToDisplay = 0;
        }
        // Whole minutes and the whole seconds left over, rounded down
        float minutes =  Mathf.FloorToInt(timeToDisplay / 60);
        // Example: 125.7 seconds gives minutes 2 and seconds 5, shown as 02:05.
        float seconds =  Mathf.FloorToInt(timeToDisplay % 60);

        // Parameter 0 is the minutes and parameter 1 is the seconds
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}
