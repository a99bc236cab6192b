/*
 * Sets up a race scene from saved preferences. Awake forces the mobile controller, turns on the
 * vehicle chosen by "Vehicle" and points the RCC_Camera at it. From "Level" it activates that
 * level's object, copies its time limit into the Timer and, for some levels, turns on Rain; wheel
 * and accelerometer steering are then disabled. Start, which Unity runs after every Awake, types
 * that level's objective into nText through the TypeWriterEffect found in Awake. It then schedules
 * offText to hide the notification panel after a per-level delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Level roots indexed by level number minus one: level 1 activates Levels[0] and level 23
    /// activates Levels[22], so 23 entries are needed for every branch to find its object.
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// Indexed by the saved Vehicle number minus one; only the chosen entry is activated here, and
    /// the others are left as the scene has them.
    /// </summary>
    public GameObject[] Vehicles;
    /// <summary>
    /// Must carry an RCC_Camera; in every matched level branch its playerCar is set to the chosen
    /// vehicle's transform.
    /// </summary>
    public GameObject Cameramain;
    /// <summary>
    /// Per-level time limit with the same index as Levels: x goes to Timer.minutes and y to
    /// Timer.seconds, so timer[3] = (2, 30) gives level 4 a limit of 2 minutes and 30 seconds.
    /// </summary>
    public Vector2[] timer;
    /// <summary>
    /// Activated on every even level from 2 to 22 and on level 23; this class never deactivates it.
    /// </summary>
    public GameObject Rain;
    /// <summary>
    /// This class only ever hides it, in offText.
    /// </summary>
    public GameObject notifyImage;
    /// <summary>
    /// Start needs a TypeWriterEffect in the scene for levels 1 to 23, since each of those branches
    /// calls ShowText on it.
    /// </summary>
    private TypeWriterEffect tEffect;
    /// <summary>
    /// Its Text component receives the typed objective.
    /// </summary>
    public GameObject nText;

    void Awake()
    {
        // Forces RCC's mobile controller type for this scene, whatever the shared settings held
        // before.
        RCC_Settings.instance.controllerType = RCC_Settings.ControllerType.Mobile;
        // The saved car number is 1-based and the array is 0-based, so "Vehicle" = 3 selects
        // Vehicles[2]; a missing key gives 1, the first vehicle.
        int character = PlayerPrefs.GetInt("Vehicle", 1) - 1;      
        // Example: a saved "Vehicle" of 3 gives index 2. A value of 0 or less, or above
        // Vehicles.Length, gives an index outside the array, which stops Awake here before any
        // level is set up.
        Vehicles[character].SetActive(true);
        // Awake runs before Start, so tEffect is already set when Start uses it.
        tEffect = FindObjectOfType<TypeWriterEffect>();

        // Each branch reads "Level" again. A missing key gives 0, and any value outside 1 to 23
        // matches no branch, so no level object, camera target or time limit is set, though the
        // steering settings at the end still apply.
        if (PlayerPrefs.GetInt("Level")==1)
        {
            // The camera follows the vehicle activated above; this assignment sits inside each
            // branch, so it happens only when a level matches.
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[0].gameObject.SetActive(true);
            // Both FindObjectOfType calls return the first Timer Unity finds, and that Timer
            // receives both parts of the limit.
            FindObjectOfType<Timer>().minutes = timer[0].x;
            FindObjectOfType<Timer>().seconds = timer[0].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            // Rain levels run the same camera, level and timer steps as the others, plus this one
            // activation.
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[1].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[1].x;
            FindObjectOfType<Timer>().seconds = timer[1].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[2].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[2].x;
            FindObjectOfType<Timer>().seconds = timer[2].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[3].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[3].x;
            FindObjectOfType<Timer>().seconds = timer[3].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[4].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[4].x;
            FindObjectOfType<Timer>().seconds = timer[4].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[5].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[5].x;
            FindObjectOfType<Timer>().seconds = timer[5].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[6].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[6].x;
            FindObjectOfType<Timer>().seconds = timer[6].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[7].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[7].x;
            FindObjectOfType<Timer>().seconds = timer[7].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[8].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[8].x;
            FindObjectOfType<Timer>().seconds = timer[8].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[9].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[9].x;
            FindObjectOfType<Timer>().seconds = timer[9].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[10].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[10].x;
            FindObjectOfType<Timer>().seconds = timer[10].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[11].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[11].x;
            FindObjectOfType<Timer>().seconds = timer[11].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[12].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[12].x;
            FindObjectOfType<Timer>().seconds = timer[12].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[13].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[13].x;
            FindObjectOfType<Timer>().seconds = timer[13].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 15)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[14].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[14].x;
            FindObjectOfType<Timer>().seconds = timer[14].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 16)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[15].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[15].x;
            FindObjectOfType<Timer>().seconds = timer[15].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 17)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[16].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[16].x;
            FindObjectOfType<Timer>().seconds = timer[16].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 18)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[17].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[17].x;
            FindObjectOfType<Timer>().seconds = timer[17].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 19)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[18].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[18].x;
            FindObjectOfType<Timer>().seconds = timer[18].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 20)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[19].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[19].x;
            FindObjectOfType<Timer>().seconds = timer[19].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 21)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[20].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[20].x;
            FindObjectOfType<Timer>().seconds = timer[20].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 22)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[21].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[21].x;
            FindObjectOfType<Timer>().seconds = timer[21].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 23)
        {
            // Level 23 also turns on rain even though it is odd, unlike the strictly even rain
            // levels before it.
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;
            Levels[22].gameObject.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[22].x;
            FindObjectOfType<Timer>().seconds = timer[22].y;
        }
        // Runs after the level chain for any Level value, so both wheel and tilt steering are off
        // even when no branch matched.
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        RCC_Settings.instance.useAccelerometerForSteering = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Follows the same Level chain as Awake. Each branch types one objective and picks how
        // long until the notification panel is hidden, and values outside 1 to 23 show nothing and
        // never schedule offText.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // ShowText gets the string and the Text to write into; trailing spaces in the strings
            // are passed on as they are.
            tEffect.ShowText("Complete 1 Lap within time to clear the level. ", nText.GetComponent<Text>());
            // Invoke counts scaled time, so this 8-second delay lasts longer in real time if
            // Time.timeScale has been lowered before it runs out.
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            tEffect.ShowText("Complete 1 Lap with 1st position- No time limit.  ", nText.GetComponent<Text>());
            // Most delays are 8 s. Levels 2, 4 and 6 use 9 or 10 s, and levels 16, 18, 20, 22 and
            // 23 use 12 s for their longer objectives.
            Invoke("offText", 9f);
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            tEffect.ShowText("Complete 1 Lap with 1st position- No time limit.  ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            tEffect.ShowText("Complete 3 Laps within time to clear the level. ", nText.GetComponent<Text>());
            Invoke("offText", 10f);
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            tEffect.ShowText("Complete 2 Laps with 1st position within time.   ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            tEffect.ShowText("Complete 3 Laps within time to clear the level. ", nText.GetComponent<Text>());
            Invoke("offText", 10f);
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            tEffect.ShowText("Complete 3 Laps with 1st position within time.  ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            tEffect.ShowText("Complete 3 Laps within time.   ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            tEffect.ShowText("Complete 1 Lap with 1st position within time. ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            tEffect.ShowText("Complete 3 Laps with 1st position within time.  ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            tEffect.ShowText("Complete 1 Lap without hitting other trucks - No time limit  ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            tEffect.ShowText("Complete 3 Laps with 2nd position within given time.  ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            tEffect.ShowText("Complete 2 Laps without hitting other vehicles- No time limit.  ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            tEffect.ShowText("Complete 2 Laps without hitting other trucks within time.  ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 15)
        {
            tEffect.ShowText("Complete 4 Laps with 1st position within time.   ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 16)
        {
            tEffect.ShowText("Complete 2 Laps without hitting other trucks within time.   ", nText.GetComponent<Text>());
            Invoke("offText", 12f);
        }
        else if (PlayerPrefs.GetInt("Level") == 17)
        {
            tEffect.ShowText("Complete 4 Laps with 1st position within time", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 18)
        {
            tEffect.ShowText("Complete 2 Lap with 2nd position without hitting other trucks - No time limit  ", nText.GetComponent<Text>());
            Invoke("offText", 12f);
        }
        else if (PlayerPrefs.GetInt("Level") == 19)
        {
            // Level 19's objective is a driving time rather than laps; its time limit still comes
            // from timer[18] in Awake.
            tEffect.ShowText("Drive at least 5 minutes without hitting other trucks. ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 20)
        {
            tEffect.ShowText("Complete 4 Laps with 2nd position without hitting other trucks within time ", nText.GetComponent<Text>());
            Invoke("offText", 12f);
        }
        else if (PlayerPrefs.GetInt("Level") == 21)
        {
            tEffect.ShowText("Complete 5 Laps with 1st position within time  ", nText.GetComponent<Text>());
            Invoke("offText", 8f);
        }
        else if (PlayerPrefs.GetInt("Level") == 22)
        {
            tEffect.ShowText("Complete 3 Laps with 1st position without hitting other vechicles within time.  ", nText.GetComponent<Text>());
            // The int 12 converts to the float Invoke takes, so this is the same 12-second delay
            // as the 12f branches.
            Invoke("offText", 12);
        }
        else if (PlayerPrefs.GetInt("Level") == 23)
        {
            tEffect.ShowText("Complete 6 Laps with 1st position without hitting opponents within time limit.  ", nText.GetComponent<Text>());
            Invoke("offText", 12);
        }

    }
    /// <summary>
    /// Hides notifyImage only; nText is not touched here.
    /// </summary>
    public void offText()
    {
        notifyImage.SetActive(false);
    }
}
