/*
 * Ranks the player against two AI cars in the same way as a three-lap race, but this race ends at
 * lap 2, so only the 100 and 300 lap bonuses are used. On lap 2 it halves timeScale and waits. It
 * then reads the position text it has been writing each frame: "1" leads to level completion and
 * anything else leads to game over. The player and the AI cars come from PlayerPos.Instance and
 * the RCC_AICarController on traffic[0] and traffic[1].
 */
using UnityEngine;
using UnityEngine.UI;

public class LS9 : MonoBehaviour
{

    #region global_variable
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

    bool once;

    #endregion

    // Use this for initialization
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

        // Time is slowed right after the call is scheduled, so the 2-second Invoke runs at half
        // speed and takes about 4 real seconds.
        if (truckLap == 2 && !once)
        {
            once = true;
            Invoke("Delay2Sec", 2f);
            Time.timeScale = 0.5f;
        }
        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;

        truckLap = PlayerPos.Instance.lap;
        v1Lap = traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;


        // Example: a car on lap 1 at waypoint 0 scores 101. A car on lap 2 at waypoint 5 scores
        // 305.
        if (truckLap == 1)
        {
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



        // When scores are tied, no branch runs and the text stays as it was. This also affects the
        // check in Delay2Sec.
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

    /// <summary>
    /// The outcome depends on the position shown by the last Update before this runs. Either result
    /// then waits one more scaled second.
    /// </summary>
    void Delay2Sec()
    {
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
