/*
 * Each frame it copies the player's lap to the HUD, scores the player and two traffic cars by lap
 * offset plus waypoint, and writes the player's place to playerTruckPos. When the player's lap
 * reaches 3 it halves game speed and schedules Delay2Sec once. Delay2Sec ends the level as
 * complete only when second place is shown at that moment; any other text leads to game-over.
 * GameManagerScript.Instance and PlayerPos.Instance must exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS12 : MonoBehaviour
{
    /// <summary>
    /// Per-frame progress scores for the player, traffic[0] and traffic[1]; overwritten at the
    /// start of each score pass.
    /// </summary>
    int truck,v1,v2;
    int truckLap, v1Lap, v2Lap;
    public Text playerTruckPos;
    /// <summary>
    /// Only indices 0 and 1 are used, and each needs an RCC_AICarController.
    /// </summary>
    public GameObject[] traffic;
    public Text totalLapText, currentLapText;
    
    /// <summary>
    /// Display only; the finish is the literal lap 3 in Update.
    /// </summary>
    public int totalLapValue;
    /// <summary>
    /// Set once the finish is scheduled, so later frames on lap 3 do not queue more Invokes.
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
            // The delay is in scaled time, so at half speed it lasts about 4 real seconds. Invoke
            // resolves the method by name, so renaming Delay2Sec breaks it.
            Invoke("Delay2Sec", 2f);
            Time.timeScale = 0.5f;
        }
        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;
        truckLap = PlayerPos.Instance.lap;
        v1Lap= traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;
        // Laps 1 to 3 add 100, 300 and 500 after bumping waypoint 0 to 1. Example: lap 2 at
        // waypoint 3 gives 303, which beats lap 1 at waypoint 150 (250).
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

        // Strict comparisons: a tie with either traffic car matches no branch and keeps the
        // previous text.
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
        // Only "2" leads to level-complete; "1", "3" or a still-empty text all fall through to
        // CallGameOver.
        if (playerTruckPos.text=="2")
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
