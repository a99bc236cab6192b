/*
 * Works out each frame whether the player is 1st, 2nd or 3rd against two AI cars and shows that
 * number, along with the current and total lap counts. Each car gets a progress score made of its
 * current waypoint index plus a lap bonus: 100 on lap 1, 300 on lap 2 and 500 on lap 3. The
 * player's score is then compared with the two AI scores. When the player's lap reaches 3, time is
 * slowed to half speed and level completion is scheduled. It reads PlayerPos.Instance and the
 * RCC_AICarController on traffic[0] and traffic[1], so traffic needs at least two entries that
 * carry that component.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS8 : MonoBehaviour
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

    /// <summary>
    /// Stops the lap-3 ending from being scheduled again on every later frame while the lap is
    /// still 3.
    /// </summary>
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

        if (truckLap == 3 && !once)
        {
            once = true;
            Time.timeScale = 0.5f;
            // Invoke counts scaled time, so at timeScale 0.5 the one-second delay lasts about two
            // real seconds.
            Invoke("CallGameCompete", 1f);
        }
        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;

        truckLap = PlayerPos.Instance.lap;
        v1Lap = traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;


        // A waypoint of 0 is raised to 1 before the bonus is added. Example: lap 1 waypoint 0
        // scores 101, lap 1 waypoint 7 scores 107 and lap 2 waypoint 3 scores 303. Lap 0 and any
        // lap above 3 get no bonus.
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

        // Equal scores match none of these branches, so the shown position keeps its previous
        // value.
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
