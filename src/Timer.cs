/*
 * Counts down from minutes and seconds, taking one second each time the miliseconds counter
 * empties. When minutes drops below zero it stops, shows 00:00 and calls gameComplete(0) on the
 * scene's MiniGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{

    public tk2dTextMesh timer;
    public Text CtimerText;
    public float seconds;
    public float minutes = 5.0f;
    float miliseconds;
    bool stop = false;

    void Update()
    {
        if (stop)
        {
            return;
        }
        if (miliseconds <= 0)
        {
            if (seconds <= 0)
            {
                minutes -= 1;
                seconds = 59.0f;

            }
            else if (seconds >= 0)
            {
                seconds -= 1;

            }
            miliseconds = 100.0f;
        }
        // Drains 100 per real second, so one second ticks off per second whatever the frame rate.
        miliseconds -= (Time.deltaTime * 100);

		if(minutes < 0) {
			stop = true;
			minutes = 0;
			seconds = 0;
			timeComplete ();
		}
		timer.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
	}

	void timeComplete() {
		(FindObjectOfType (typeof(MiniGame)) as MiniGame).gameComplete (0);

	}
}
