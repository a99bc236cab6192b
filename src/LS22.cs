/*
 * Ranks the player truck against two AI cars each frame and decides the outcome when the player
 * reaches lap 3. A score is built from each racer's waypoint plus a lap offset of 100, 300 or 500
 * for laps 1 to 3. The position label comes from comparing the scores. At lap 3, time is halved
 * and Delay2Sec is scheduled; after another second it completes the level if the label reads "1"
 * and ends the game otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class LS22 : MonoBehaviour
{
    int truck;
    int v1;
    int v2;
    int truckLap;
    int v1Lap;
    int v2Lap;
    public Text playerTruckPos;
    public GameObject[] traffic;
    public Text totalLapText;
    public Text currentLapText;
    public int totalLapValue;
    /// <summary>
    /// Start resets this flag, and Update sets it on the first lap-3 frame so the finish is not
    /// rescheduled on later frames.
    /// </summary>
    bool once = false;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        totalLapText.text = totalLapValue + "";
        // Both traffic cars get hitBool set at start. Each traffic entry needs a HitTruck
        // component, or Start throws.
        traffic[0].GetComponent<HitTruck>().hitBool = true;
        traffic[1].GetComponent<HitTruck>().hitBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap + "";
        if (truckLap == 3)
        {
            if (!once)
            {
                once = true;
                // Delay2Sec is called by its name string after two seconds of scaled time, which
                // is four real seconds at the half speed set next.
                Invoke("Delay2Sec", 2);
                Time.timeScale = 0.5f;
            }
        }

        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;

        truckLap = PlayerPos.Instance.lap;
        v1Lap = traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;

        if (truckLap == 1)
        {
            // Waypoint 0 is treated as 1. For example, lap 1 at waypoint 0 scores 101.
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 100;
        }
        if (v1Lap == 1)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 100;
        }
        if (v2Lap == 1)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 100;
        }

        // The lap offsets are 200 apart, so lap 2 at waypoint 3 (303) outranks lap 1 at waypoint
        // 150 (250) as long as waypoint indices stay under 200.
        if (truckLap == 2)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 300;
        }
        if (v1Lap == 2)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 300;
        }
        if (v2Lap == 2)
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

        // An exact tie with either AI score matches no branch, so the previous label stays.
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
        // Only a first place shown when this runs leads to level complete.
        if (playerTruckPos.text == "1")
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
