/*
 * Counts down the level timer. Start loads minutes and seconds from StaticClass. Update starts one
 * Timer run at a time while the game-over panel is hidden and the level is not won. Each run
 * checks for expiry, waits one second, counts down, writes the text and clears once so the next
 * frame starts another run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerHandler : MonoBehaviour
{
    public Text timer;
    float minutes;
    float seconds;
    public GameObject gameOver;
    bool once;

	 void Start ()
    {
        minutes = StaticClass.timeleftmins;
        seconds = StaticClass.timeleftsec;
    }

    private void Update()
    {

        if (!gameOver.activeSelf && !StaticClass.levelWin && !once)
        {
            once = true;
            StartCoroutine(Timer());
        }
       
    }

    IEnumerator Timer()
    {
        // On expiry, this shows game over and sets the time scale to 0. The active panel then
        // stops Update from starting further runs.
        if (minutes <= 0 && seconds <= 0)
        {
            gameOver.SetActive(true);
            Time.timeScale = 0;
            StaticClass.paused = true;

            if (Application.platform == RuntimePlatform.Android)
            {
            Heyzap.HZIncentivizedAd.Show();
            }
        }
       
        

        yield return new WaitForSeconds(1);
        // At zero seconds, a minute is taken: 2:0 becomes 1:59.
        if (seconds <= 0)
        {
            minutes -= 1;
            seconds = 59;
        }
        else if (seconds >= 0)
        {
            seconds -= 1;
        }
         
        // Numbers are shown unpadded, so five seconds reads 1:5 rather than 1:05.
        timer.text = minutes.ToString() + ":" + seconds.ToString();
        once = false;

    
    }
}
