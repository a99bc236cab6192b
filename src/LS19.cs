using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ends the level as complete by countdown alone, with no lap or place check.
/// </summary>
public class LS19 : MonoBehaviour
{
    bool once;
    public GameObject[] traffic;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
        traffic[0].GetComponent<HitTruck>().hitBool = true;
        traffic[1].GetComponent<HitTruck>().hitBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        // This fires once minutes is 1 or lower, zero included. once stops repeat scheduling.
        if(Timer.Instance.minutes <= 1 && !once)
        {
            once = true;
            // At half speed the 1-second Invoke takes about 2 real seconds. The scale is never
            // restored here.
            Time.timeScale = 0.5f;
            Invoke("CallGameCompete", 1f);
        }
    }
    
    void CallGameCompete()
    {
        GameManagerScript.Instance.LevelCompleteFunc();
    }
}
