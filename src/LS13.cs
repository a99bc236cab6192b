/*
 * Each frame it shows the player's lap, scores the player and two traffic cars by lap offset plus
 * waypoint, and writes the player's place to playerTruckPos for display. When the player's lap
 * reaches 2 it halves game speed and, one scaled second later, calls the game manager's
 * level-complete regardless of place. At start it shows the timer box and sets hitBool on both
 * traffic cars' HitTruck.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS13 : MonoBehaviour
{
    int truck,v1,v2;
    int truckLap, v1Lap, v2Lap;
    public Text playerTruckPos;
    /// <summary>
    /// Indices 0 and 1 must each carry HitTruck and RCC_AICarController.
    /// </summary>
    public GameObject[] traffic;
    public GameObject timerBox;
    public Text totalLapText, currentLapText;

    /// <summary>
    /// Shown only; the finish is triggered by the literal lap 2 in Update.
    /// </summary>
    public int totalLapValue;
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        once = false;

        timerBox.SetActive(true);
        totalLapText.text = totalLapValue.ToString();
        traffic[0].GetComponent<HitTruck>().hitBool = true;
        traffic[1].GetComponent<HitTruck>().hitBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap.ToString();
        // once keeps later frames on lap 2 from queuing further Invokes; the 1 s delay runs in
        // scaled time, so it lasts about 2 real seconds at half speed.
        if (truckLap == 2 && !once)
        {
            once = true;
            Time.timeScale = 0.5f;
            Invoke("CallGameCompete", 1f);
        }
        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;
        truckLap = PlayerPos.Instance.lap;
        v1Lap= traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;
        // Lap 1 adds 100 and lap 2 adds 300, with waypoint 0 first raised to 1. Example: lap 2 at
        // waypoint 0 scores 301, and lap 1 at waypoint 200 scores 300.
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

        // Strict comparisons leave the text unchanged when the player ties either car.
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
