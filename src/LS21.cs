/*
 * Tracks the player truck's race position against two AI cars and decides the result when the
 * player reaches lap 5. Each frame, every racer's lap and waypoint are combined into one score,
 * with offsets of 100, 300, 500, 700 and 900 for laps 1 to 5. The three scores set the position
 * label. At lap 5, time is halved and Delay2Sec is scheduled; it turns a first place into level
 * complete and any other label into game over.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS21 : MonoBehaviour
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
    /// Cleared in Start and set when the finish is first scheduled, so reaching lap 5 triggers the
    /// ending only once.
    /// </summary>
    bool once = false;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        // totalLapValue is only displayed here; the finish lap that Update checks is fixed at 5.
        totalLapText.text = totalLapValue + "";
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap + "";
        if (truckLap == 5)
        {
            if (!once)
            {
                once = true;
                // Invoke finds Delay2Sec by name and waits two seconds of scaled game time, which
                // is longer in real time once timeScale drops to 0.5 on the next line.
                Invoke("Delay2Sec", 2);
                Time.timeScale = 0.5f;
            }
        }

        truck = PlayerPos.Instance.currentWaypoint;
        // Both traffic entries must carry an RCC_AICarController; the component is looked up again
        // on every frame.
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;

        truckLap = PlayerPos.Instance.lap;
        v1Lap = traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;

        if (truckLap == 1)
        {
            // A waypoint of 0 counts as 1, so the first two waypoints of a lap give the same
            // score.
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

        if (truckLap == 4)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 700;
        }
        if (v1Lap == 4)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 700;
        }
        if (v2Lap == 4)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 700;
        }

        // Lap 5 at waypoint 12 scores 912, which beats lap 4 at any waypoint below 212. A lap of
        // 0, or above 5, adds nothing and leaves the raw waypoint as the score.
        if (truckLap == 5)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 900;
        }
        if (v1Lap == 5)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 900;
        }
        if (v2Lap == 5)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 900;
        }

        // The branches cover only strict orderings; any tie leaves the label unchanged.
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
        // The label is read two seconds after the finish, so it can change after the finish line.
        // Only "1" means success.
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
