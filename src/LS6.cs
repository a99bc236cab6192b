/*
 * Shows the player truck's race position against two AI cars and completes the level as soon as
 * the player reaches lap 3, whatever that position is. Each racer's score is its waypoint plus an
 * offset from a separate if/else-if chain: 100 for lap 1, 300 for lap 2, 500 for lap 3, and none
 * for any other lap. Comparing the scores sets the position label. There is no game-over path; the
 * finish only halves the time scale and calls level complete after one second.
 */
using UnityEngine;
using UnityEngine.UI;
public class LS6 : MonoBehaviour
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
    /// Makes lap 3 trigger level complete once instead of on every later frame.
    /// </summary>
    bool once = false;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        totalLapText.text = totalLapValue + "";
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
                Time.timeScale = 0.5f;
                // The result ignores playerTruckPos, so placing first, second or third all
                // complete the level.
                Invoke("CallGameCompete", 1f);
            }
        }

        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;

        truckLap = PlayerPos.Instance.lap;
        v1Lap = traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;

        // Only one branch of each chain can run, because the lap matches at most one value.
        if (truckLap == 1)
        {
            if (truck == 0)
            {
                // Waypoint 0 is raised to 1, so lap 1 at waypoint 0 scores 101.
                truck = 1;
            }
            truck = truck + 100;
        }
        else if (truckLap == 2)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 300;
        }
        else if (truckLap == 3)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 500;
        }

        // The AI cars use the same offsets as the player, so lap 3 at waypoint 2 (502) outranks
        // lap 2 at waypoint 180 (480).
        if (v1Lap == 1)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 100;
        }
        else if (v1Lap == 2)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 300;
        }
        else if (v1Lap == 3)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 500;
        }

        if (v2Lap == 1)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 100;
        }
        else if (v2Lap == 2)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 300;
        }
        else if (v2Lap == 3)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 500;
        }

        // An exact tie with either AI score leaves the label unchanged this frame.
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
    void CallGameCompete()
    {
        GameManagerScript.Instance.LevelCompleteFunc();
    }
}
