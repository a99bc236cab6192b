/*
 * Shows the player truck's race position against two AI cars and completes the level once the
 * player reaches lap 3. Each racer's score is its waypoint plus 100, 300 or 500 for laps 1 to 3,
 * and comparing the scores sets the position label. The finish here does not depend on position:
 * reaching lap 3 halves the time scale and calls the level-complete routine one second later, and
 * there is no game-over path.
 */
using UnityEngine;
using UnityEngine.UI;
public class LS4 : MonoBehaviour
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
    /// Stops the finish from being scheduled again on the frames after lap 3 is reached.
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
                // The time scale is halved before Invoke is called, so the one-second delay is
                // measured at half speed.
                Time.timeScale = 0.5f;
                // Goes straight to level complete without reading playerTruckPos, so the position
                // label here only informs the player.
                Invoke("CallGameCompete", 1f);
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
            // Waypoint 0 becomes 1, so lap 1 at waypoint 0 scores 101.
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

        // The lap-2 offset of 300 keeps any lap-2 score above lap-1 scores while waypoint indices
        // stay below 200.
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

        // A tie with either AI score updates nothing, and the label shows the last strict
        // ordering.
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
        // Needs GameManagerScript.Instance to be available one second after the finish.
        GameManagerScript.Instance.LevelCompleteFunc();
    }
}
