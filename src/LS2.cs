/*
 * Each frame it copies the player's lap to the HUD, scores the player and two traffic cars by lap
 * offset plus waypoint, and writes the player's place to playerTruckPos. As soon as the player's
 * lap reaches 1 it halves game speed and schedules Delay2Sec once. Delay2Sec calls the game
 * manager's level-complete if "1" is then shown and game-over otherwise. At start the timer box is
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS2 : MonoBehaviour
{
    int truck,v1,v2;
    int truckLap, v1Lap, v2Lap;
    public Text playerTruckPos;
    /// <summary>
    /// Only elements 0 and 1 are read, each needing an RCC_AICarController.
    /// </summary>
    public GameObject[] traffic;
    public GameObject timerBox;
    public Text totalLapText, currentLapText;
    
    /// <summary>
    /// HUD label only; the finish is the literal lap 1 in Update.
    /// </summary>
    public int totalLapValue;
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        totalLapText.text = totalLapValue.ToString();
        timerBox.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap.ToString();
        if(truckLap==1 && !once)
        {
           once = true;
            // once blocks repeat scheduling while the lap stays at 1; the 2 s delay is scaled, so
            // it lasts about 4 real seconds at half speed.
            Invoke("Delay2Sec", 2f);
            Time.timeScale = 0.5f;
        }
        truck = PlayerPos.Instance.currentWaypoint;
        v1 = traffic[0].GetComponent<RCC_AICarController>().currentWaypoint;
        v2 = traffic[1].GetComponent<RCC_AICarController>().currentWaypoint;
        truckLap = PlayerPos.Instance.lap;
        v1Lap= traffic[0].GetComponent<RCC_AICarController>().lap;
        v2Lap = traffic[1].GetComponent<RCC_AICarController>().lap;
        // Only lap 1 gets an offset (+100 after waypoint 0 becomes 1). Example: lap 1 at waypoint
        // 0 scores 101, ahead of lap 0 at waypoint 99.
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
      
        // Strict comparisons leave the text unchanged on a tie with either car.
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
        // Uses the place shown when this runs, so overtakes during the wait decide the result.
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
