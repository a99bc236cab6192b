/*
 * Sets up a drift session scene. On wake it enables the vehicle chosen by the saved one-based
 * "Vehicle" index, points the camera at that vehicle, moves the controller instance to the first
 * spawn point and applies the saved steering mode. On start it sets drift behavior, registers
 * itself as the static instance, restores the saved volume and requests an interstitial ad. The
 * remaining methods handle the UI buttons for pause, resume, restart, menu, sound and rating.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameManagerFree : MonoBehaviour {
    public  GameObject PausePanel;
    public GameObject music;
    public static GameManagerFree Instance;

    public GameObject Cameramain;
    int MusicCounter = 0;

    public Sprite s1;
    public Sprite s2;
    public Button Music_btn;

    int n;
    int i;

    bool soundMute;
    bool once;

    RCC_Demo temp;

    public Transform[] Pos;
    public GameObject[] Vehicles;
    private void Awake()
    {
        // The saved index is one-based with a default of 1, so decrementing maps it onto the
        // array, and a stored 3 enables Vehicles[2].
        int character = PlayerPrefs.GetInt("Vehicle", 1);
        character--;
        Vehicles[character].SetActive(true);
        RCC_Settings.instance.controllerType = RCC_Settings.ControllerType.Mobile;
        this.Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[character].transform;

        //Setting the Car in Start :)
        RCC_CarControllerV3.Instance.transform.position = Pos[0].transform.position;
        RCC_CarControllerV3.Instance.transform.rotation = Pos[0].transform.rotation;

        ///////Controller Type
        if (PlayerPrefs.GetString("Controls") == "Arrows")
        {
            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = false;
        }
        else if (PlayerPrefs.GetString("Controls") == "Steering")
        {
            RCC_Settings.instance.useSteeringWheelForSteering = true;
            RCC_Settings.instance.useAccelerometerForSteering = false;
        }
        else if (PlayerPrefs.GetString("Controls") == "Tilt")
        {
            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = true;
        }
        ///////Controller Type


    }

    private void OnApplicationPause(bool pauseStatus)
    {
    }

    void Start () {
        RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Drift;

        Instance = this;
        // A stored volume at or below 0.01 counts as muted, so the button shows s2 and the
        // listener is silenced. Otherwise the saved level, defaulting to 0.5, drives both the
        // listener and the music source.
        if (PlayerPrefs.GetFloat ("Volume", 0.5f) <= 0.01f) {
            Music_btn.image.sprite = s2;
            AudioListener.volume = 0;
            soundMute = true;

        } else {
            Music_btn.image.sprite = s1;
            AudioListener.volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
            music.GetComponent<AudioSource>().volume= PlayerPrefs.GetFloat ("Volume", 0.5f);
            soundMute = false;
        }
        once = false;

        GoogleMobileAdsScript.Instance.RequestInterstitial();

    }

    void Update () {
    }






    public void Restart () {
        print("Inside Restart");
        Time.timeScale = 1f;
        SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
    }
    public void MainMenu () {
        Time.timeScale = 1f;
        MainMenuScript.LevelPanelOn = false;
        SceneManager.LoadScene ("MainMenu");

    }

    public void RateUs () {
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.car.drifting.simulator.free&hl=en");
    }

    public void Pause () {
        // A tiny non-zero time scale all but freezes gameplay, and Resume sets it back to 1.
        Time.timeScale = 0.00001f;
        PausePanel.gameObject.SetActive(true);

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    public void Music () {
        soundMute = !soundMute;
        if (soundMute == true) {
            Music_btn.image.sprite = s2;
            AudioListener.volume = 0;
        } else {
            Music_btn.image.sprite = s1;
            // When sound is turned back on after a near-zero saved volume, the volume is reset to
            // 0.5 so that sound is audible again.
            if (PlayerPrefs.GetFloat ("Volume", 0.5f) <= 0.01f) {
                PlayerPrefs.SetFloat ("Volume", 0.5f);
            }
            AudioListener.volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
            music.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
        }

    }
    public void Camera () {
        print("Camera");
    }
    public void Resume () {
        Time.timeScale = 1f;
        PausePanel.gameObject.SetActive(false);

    }
}
