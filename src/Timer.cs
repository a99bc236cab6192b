/*
 * Counts down from the minutes and seconds set in the inspector and shows them as mm:ss on the
 * attached Text. When minutes drops below zero, timeOver is set, the display is held at 00:00 and
 * GameOverFunc is called one time. Other scripts can reach the timer through the static Instance
 * set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{

    public Text CounterText;
    public float seconds;
    public float minutes;
    public static Timer Instance;
    public bool timeOver;
    bool Once;
    // Use this for initialization
    void Start()
    {
        Instance = this;
        CounterText = GetComponent<Text>();
        Once = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!timeOver)
        {
            seconds -= Time.deltaTime;
            // When seconds reaches 0 it wraps to 59 and one minute is taken off. Example: at
            // 0:00.01 the next frame sets minutes to -1, which ends the countdown.
            if (seconds <= 0f)
            {
                minutes -= 1;
                seconds = 59;
            }
            if (minutes < 0f)
            {
                timeOver = true;
            }
        }
        else if (timeOver)
        {
            minutes = 0f;
            seconds = 0f;
            // Once makes sure the game-over call happens a single time, even though this branch
            // runs on every frame after the time is up.
            if (Once)
            {
                GameManagerScript.Instance.GameOverFunc();
                Once = false;
            }
            print("Game Over");
        }

        //text format for display
        CounterText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
    }
}
