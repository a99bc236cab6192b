/*
 * Each frame it shows the player's lap, scores the player and two traffic cars by lap offset plus
 * waypoint, and writes the player's place (1 to 3) to playerTruckPos. When the player's lap
 * reaches 2 it halves game speed and, one scaled second later, calls the game manager's
 * level-complete whatever place is shown. At start it sets hitBool on both traffic cars' HitTruck
 * components.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS14 : MonoBehaviour
{
    int truck,v1,v2;
    int truckLap, v1Lap, v2Lap;
    public Text playerTruckPos;
    /// <summary>
    /// Only elements 0 and 1 are read; each needs HitTruck and RCC_AICarController.
    /// </summary>
    public GameObject[] traffic;
    public Text totalLapText, currentLapText;

    /// <summary>
    /// Only written to the HUD; the finishing lap is the literal 2 below.
    /// </summary>
    public int totalLapValue;
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        totalLapText.text = totalLapValue.ToString();
        traffic[0].GetComponent<HitTruck>().hitBool = true;
        traffic[1].GetComponent<HitTruck>().hitBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap.ToString();
        // once stops repeated Invokes while the lap stays at 2; the delay is in scaled time, so
        // about 2 real seconds at half speed.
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
        // Offsets are 100 for lap 1 and 300 for lap 2, after raising waypoint 0 to 1. Example:
        // player on lap 2 at waypoint 5 scores 305, and a car on lap 1 at waypoint 120 scores 220.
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

        // Strict comparisons mean a tie with either car keeps the previous frame's place.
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
