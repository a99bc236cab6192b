/*
 * Each frame it copies the player's lap to the HUD, turns the lap and waypoint of the player and
 * of two traffic cars into progress scores, and writes the player's place (1 to 3) to
 * playerTruckPos. When the player's lap reaches 3 it halves game speed and schedules Delay2Sec
 * once. Delay2Sec reads the place shown at that moment and, after a further delay, calls the game
 * manager's level-complete on "1" or game-over otherwise. PlayerPos.Instance and
 * GameManagerScript.Instance must exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS10 : MonoBehaviour
{
    /// <summary>
    /// Progress scores for the player, traffic[0] and traffic[1]; rebuilt from scratch every frame,
    /// so nothing carries over between frames.
    /// </summary>
    int truck,v1,v2;
    int truckLap, v1Lap, v2Lap;
    public Text playerTruckPos;
    /// <summary>
    /// Only elements 0 and 1 are read, and both must carry an RCC_AICarController.
    /// </summary>
    public GameObject[] traffic;
    public Text totalLapText, currentLapText;

    /// <summary>
    /// Only shown on the HUD; the finishing lap is the literal 3 in Update, so changing this value
    /// alone changes the label, not the finish.
    /// </summary>
    public int totalLapValue;
    /// <summary>
    /// Keeps the finish block from scheduling another Invoke on every later frame while the lap
    /// stays at 3.
    /// </summary>
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        totalLapText.text = totalLapValue.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap.ToString();
        if(truckLap==3 && !once)
        {
           once = true;
            // Invoke counts scaled time, so at timeScale 0.5 the 2 s wait lasts about 4 real
            // seconds; the target is found by its string name, so renaming Delay2Sec silently
            // stops the call.
            Invoke("Delay2Sec", 2f);
            Time.timeScale = 0.5f;
        }
        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;
        truckLap = PlayerPos.Instance.lap;
        v1Lap= traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;
        // Offsets of 100, 300 and 500 for laps 1 to 3 rank a later lap ahead while waypoint
        // indices stay below 100; waypoint 0 counts as 1. Example: player on lap 1 at waypoint 0
        // scores 101, traffic on lap 0 at waypoint 60 scores 60.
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

        // Comparisons are strict, so a tie with either car matches no branch and the previous
        // frame's text stays.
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
        // Uses the place as displayed when this runs, so overtakes during the wait still count.
        if (playerTruckPos.text=="1")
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
