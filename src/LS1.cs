/*
 * Each frame, shows the player's current lap and race position against two AI cars, and finishes
 * the level once the player's lap reaches 1. Each car's progress is its current waypoint index,
 * raised by 100 while that car is on lap 1. The three progress values are then compared to pick
 * place 1, 2 or 3.
 */
using UnityEngine;
using UnityEngine.UI;
public class LS1 : MonoBehaviour {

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
    // Use this for initialization
    void Start () {
        once = false;
        totalLapText.text = "" + totalLapValue;
    }
	
	// Update is called once per frame
	void Update () {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap + "";
        // once makes the slow motion and the one-second delayed LevelCompleteFunc happen only on
        // the first frame the lap equals 1.
        if (truckLap == 1 && once==false)
        {
            once = true;
            Time.timeScale = 0.5f;
            Invoke("CallGameCompete", 1f);
        }
        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;

        truckLap = PlayerPos.Instance.lap;
        v1Lap = traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;
        // Example: the player on lap 1 at waypoint 0 counts as 1 + 100 = 101, which beats a car on
        // lap 0 at waypoint 40.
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
        // When progress values tie, no branch matches and the previously shown position text
        // stays.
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
