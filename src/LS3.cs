/*
 * Shows the player truck's position against two AI cars and ends the race as soon as the player
 * reaches lap 1. Only lap 1 adds an offset, 100, to a racer's waypoint; a racer on any other lap
 * scores its raw waypoint. At lap 1, time is halved and Delay2Sec is scheduled; it leads to level
 * complete if the label reads "1" and to game over otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class LS3 : MonoBehaviour
{
    int truck;
    int v1;
    int v2;
    int truckLap;
    int v1Lap;
    int v2Lap;
    public Text playerTruckPos;
    public GameObject[] traffic;
    public GameObject timerBox;
    public Text totalLapText;
    public Text currentLapText;
    public int totalLapValue;
    bool once = false;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        // The timer box is hidden for the whole of this race.
        timerBox.SetActive(false);
        totalLapText.text = totalLapValue + "";
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap + "";
        // The finish is set at lap 1, so the race ends the first time the player's lap count
        // reaches 1.
        if (truckLap == 1)
        {
            if (!once)
            {
                once = true;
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

        if (truckLap == 1)
        {
            if (truck == 0)
            {
                truck = 1;
            }
            // Once the player reaches lap 1, its score of waypoint plus 100 beats any AI car still
            // on lap 0 whose waypoint is below that sum. For example, 1 + 100 = 101 beats waypoint
            // 60.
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
        // If scores are equal, none of these branches runs and the label stays as it was.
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
        // The outcome depends on the label two seconds after the finish, not at the moment of
        // crossing.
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
