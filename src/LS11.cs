/*
 * Each frame it shows the player's lap, ranks the player against two traffic cars by lap-offset
 * waypoint scores and writes the place to playerTruckPos. Once the player's lap reaches 1 it
 * halves game speed and, one scaled second later, calls the game manager's level-complete whatever
 * place is shown, so the ranking is only displayed. At start it hides the timer box and sets
 * hitBool on both traffic cars' HitTruck components.
 */
using UnityEngine;
using UnityEngine.UI;

public class LS11 : MonoBehaviour
{
    int truck,v1,v2;
    int truckLap, v1Lap, v2Lap;
    public Text playerTruckPos;
    public GameObject[] traffic;
    public GameObject timerBox;
    public Text totalLapText, currentLapText;

    public int totalLapValue;
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        timerBox.SetActive(false);
        totalLapText.text = totalLapValue.ToString();
    // traffic[0] and traffic[1] each need a HitTruck here and an RCC_AICarController for Update.
    traffic[0].GetComponent<HitTruck>().hitBool = true;
        traffic[1].GetComponent<HitTruck>().hitBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        truckLap = PlayerPos.Instance.lap;
        currentLapText.text = truckLap.ToString();
        // once keeps this from scheduling another Invoke on each later frame while the lap stays
        // at 1.
        if (truckLap == 1 && !once)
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
        // Only lap 1 gets an offset (+100, with waypoint 0 counted as 1). A lap-0 car at waypoint
        // 99 scores 99, and a lap-1 car at waypoint 0 scores 101.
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
       
        // Strict comparisons mean a tie with either car leaves last frame's text.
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
