/*
 * Each frame it copies the player's lap to the HUD, scores the player and two traffic cars by lap
 * offset plus waypoint, and writes the player's place to playerTruckPos. When the player's lap
 * reaches 2 it halves game speed and schedules Delay2Sec once. Delay2Sec completes the level only
 * if "2" is shown at that moment and otherwise calls game-over. At start it hides the timer box
 * and sets hitBool on both traffic cars' HitTruck.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS18 : MonoBehaviour
{
    public GameObject timerBox;
    /// <summary>
    /// Progress scores for the player, traffic[0] and traffic[1], rebuilt every frame.
    /// </summary>
    int truck,v1,v2;
    int truckLap, v1Lap, v2Lap;
    public Text playerTruckPos;
    /// <summary>
    /// Indices 0 and 1 need both HitTruck and RCC_AICarController.
    /// </summary>
    public GameObject[] traffic;
    public Text totalLapText, currentLapText;

    /// <summary>
    /// Shown only; the finish is the literal lap 2 in Update.
    /// </summary>
    public int totalLapValue;
    /// <summary>
    /// Set when the finish is queued, so later frames on lap 2 add no more Invokes.
    /// </summary>
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        timerBox.SetActive(false);
        totalLapText.text = totalLapValue.ToString();
        traffic[0].GetComponent<HitTruck>().hitBool = true;
        traffic[1].GetComponent<HitTruck>().hitBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap.ToString();
        if(truckLap==2 && !once)
        {
           once = true;
            // Scaled delay: about 4 real seconds at half speed. Delay2Sec is located by name, so
            // renaming it breaks the call.
            Invoke("Delay2Sec", 2f);
            Time.timeScale = 0.5f;
        }
        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;
        truckLap = PlayerPos.Instance.lap;
        v1Lap= traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;
        // Laps 1 to 3 add 100, 300 and 500, with waypoint 0 raised to 1. Example: player on lap 2
        // at waypoint 10 scores 310, and a car on lap 3 at waypoint 0 scores 501.
        if (truckLap ==1)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 100;
        }
        if (v1Lap== 1)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 100;
        }
        if (v2Lap== 1)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 100;
        }

        if (truckLap==2)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 300;
        }
        if (v1Lap== 2)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 300;
        }
        if (v2Lap== 2)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 300;
        }

        if (truckLap == 3)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 500;
        }
        if (v1Lap == 3)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 500;
        }
        if (v2Lap == 3)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 500;
        }

        // Strict comparisons: a tie with either car keeps the previous text.
        if (truck > v1 && truck > v2)
        {
            playerTruckPos.text = "1";
        }
        else if (truck > v1 && truck < v2)
        {
            playerTruckPos.text = "2";
        }
        else if (truck < v1 && truck > v2)
        {
            playerTruckPos.text = "2";
        }
        else if (truck < v1 && truck < v2)
        {
            playerTruckPos.text = "3";
        }
    }
    void Delay2Sec()
    {
        // Only "2" completes the level; first place, third place or an unset text all go to
        // CallGameOver.
        if (playerTruckPos.text=="2")
        {
            Invoke("CallGameCompete", 1f);
        }
        else
        {
            Invoke("CallGameOver", 1f);
        }
    }
    void CallGameCompete()
    {
        GameManagerScript.Instance.LevelCompleteFunc();
    }
    void CallGameOver()
    {
        GameManagerScript.Instance.GameOverFunc();
    }
}
