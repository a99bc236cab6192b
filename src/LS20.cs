/*
 * Ranks the player truck against two AI cars every frame and ends the race once the player reaches
 * lap 4. Each racer's lap and current waypoint become one score: lap 1 adds 100, lap 2 adds 300,
 * lap 3 adds 500 and lap 4 adds 700. Comparing the three scores sets the position label. At lap 4,
 * time drops to half speed and Delay2Sec is scheduled; it reads that label and then calls
 * GameManagerScript's level-complete or game-over routine.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS20 : MonoBehaviour
{
    int truck;
    int v1;
    int v2;
    int truckLap;
    int v1Lap;
    int v2Lap;
    public Text playerTruckPos;
    public GameObject[]traffic;
    public Text totalLapText;
    public Text currentLapText;
    public int totalLapValue;
    /// <summary>
    /// Makes sure the lap-4 finish is scheduled only once, even though Update keeps seeing lap 4 on
    /// every later frame.
    /// </summary>
    bool once = false;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        totalLapText.text = totalLapValue + "";
        // Sets hitBool on both traffic cars. The traffic array needs at least two entries, each
        // with a HitTruck and an RCC_AICarController, or these lines and Update throw.
        traffic[0].GetComponent<HitTruck>().hitBool = true;
        traffic[1].GetComponent<HitTruck>().hitBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap + "";
        if (truckLap == 4)
        {
            if(!once)
            {
                once = true;
                // Invoke looks up Delay2Sec by its name string, so renaming that method silently
                // stops the finish. The delay runs on scaled time, so once timeScale is halved it
                // lasts longer in real time.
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

        if(truckLap == 1)
        {
            // Waypoint 0 is raised to 1 before the lap offset is added, so waypoints 0 and 1 score
            // the same within a lap; lap 1 at waypoint 0 gives 1 + 100 = 101.
            if(truck == 0)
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

        // Offsets rise by 200 per lap, so a later lap outranks an earlier one while waypoint
        // indices stay below 200. For example, lap 2 at waypoint 5 scores 305 and beats lap 1 at
        // waypoint 40, which scores 140. Laps outside 1 to 4 keep the raw waypoint.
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

        // If the player's score equals either AI score, no branch matches and the label keeps its
        // previous value.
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
        // Only a label of "2" leads to level complete; any other value, including one left over
        // from a tie, leads to game over.
        if(playerTruckPos.text == "2")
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
        // Runs one second after Delay2Sec and needs GameManagerScript.Instance to exist at that
        // moment.
        GameManagerScript.Instance.LevelCompleteFunc();
    }
    void CallGameOver()
    {
        GameManagerScript.Instance.GameOverFunc();
    }
}
