/*
 * Keeps the player truck's position among three racers up to date and settles the race when the
 * player reaches lap 6. Each frame, every racer's waypoint index gets a lap offset added (100,
 * 300, 500, 700, 900 and 1100 for laps 1 to 6). The player's label is 1, 2 or 3 depending on how
 * many AI scores it beats. Lap 6 halves the time scale and schedules Delay2Sec. That method waits
 * one more second and calls GameManagerScript: level complete for "1", game over otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS23 : MonoBehaviour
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
    /// Makes the lap-6 finish fire a single time, since the lap check runs on every frame after the
    /// lap is reached.
    /// </summary>
    bool once = false;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        // The total shown comes from the inspector value; the finish lap itself is fixed at 6 in
        // Update.
        totalLapText.text = totalLapValue + "";
        // Sets hitBool on both traffic cars, so traffic must hold at least two objects that each
        // carry a HitTruck.
        traffic[0].GetComponent<HitTruck>().hitBool = true;
        traffic[1].GetComponent<HitTruck>().hitBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap + "";
        if (truckLap == 6)
        {
            if (!once)
            {
                once = true;
                // The string must match the Delay2Sec method name. The two-second delay is
                // measured in scaled time, so it lasts longer in real time once timeScale is
                // halved.
                Invoke("Delay2Sec", 2);
                Time.timeScale = 0.5f;
            }
        }

        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;

        // The lap is read again right next to the AI laps, so all three scores in this frame use
        // laps read together.
        truckLap = PlayerPos.Instance.lap;
        v1Lap = traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;

        if (truckLap == 1)
        {
            // Turning waypoint 0 into 1 makes the first waypoint of a lap score the same as the
            // second.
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

        // Lap 5 at waypoint 20 scores 920, while lap 4 at waypoint 190 scores 890. Adjacent laps
        // stay in order only while waypoint indices stay below 200.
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

        // Lap 6 adds 1100. Lap 0, and any lap above 6, adds no offset and scores the raw waypoint.
        if (truckLap == 6)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            truck = truck + 1100;
        }
        if (v1Lap == 6)
        {
            if (v1 == 0)
            {
                v1 = 1;
            }
            v1 = v1 + 1100;
        }
        if (v2Lap == 6)
        {
            if (v2 == 0)
            {
                v2 = 1;
            }
            v2 = v2 + 1100;
        }

        // Only strict comparisons are handled; if the player ties either AI car, the label is not
        // updated this frame.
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
        // The label is read two seconds after lap 6 is reached, so a place gained or lost in that
        // time changes the outcome.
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
