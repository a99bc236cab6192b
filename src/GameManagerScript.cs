/*
 * Runs a level's end states and in-game UI. Start registers the static instance, reads the saved
 * level and progress values, restores the volume and requests an interstitial ad. GameOverFunc and
 * LevelCompleteFunc nearly freeze time and show their panel. They then show a Unity ad when one is
 * ready, or else show the interstitial and request a new one. Level completion also advances the
 * saved progress once, adds coins and submits a leaderboard score. The other methods handle pause,
 * sound, scene navigation and the notification panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;



public class GameManagerScript : MonoBehaviour {
    public GameObject notificationPanel;
    public GameObject GameOver;
    public GameObject LevelComplete;
    public GameObject PausePanel;
    public GameObject music;
    public static GameManagerScript Instance;

    int MusicCounter = 0;

    public Sprite s1;
    public Sprite s2;
    public Button Music_btn;

    int n;
    int i;

    bool soundMute;
    bool once;

    RCC_Demo temp;

    int lvl;
    void Start()
    {
        lvl = PlayerPrefs.GetInt("Level", 1);

        RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Drift;
        Instance = this;
        // n holds the stored "jeepLevelCompleted" value and i holds the current "Level";
        // LevelCompleteFunc compares the two.
        n = PlayerPrefs.GetInt("jeepLevelCompleted", 1);
        i = PlayerPrefs.GetInt("Level", 1);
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


    public void GameOverFunc () {
        // Time is nearly frozen rather than set to 0, and Restart, MainMenu and Next restore it
        // before loading a scene.
        Time.timeScale = 0.00001f;
        GameOver.gameObject.SetActive(true);
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
       else
        {
            GoogleMobileAdsScript.Instance.ShowInterstitial();
            // A new interstitial is requested right after showing one, so a later end screen can
            // show another.
            GoogleMobileAdsScript.Instance.RequestInterstitial();
        }


    }

        public void LevelCompleteFunc () {
        Time.timeScale = 0.00001f;
        // Progress only advances when i is at least n, and once blocks a second write. With n=3
        // and i=3, the value 4 is stored, while n=3 and i=2 stores nothing.
        if (n <= i) {
            if (!once) {
                
                    PlayerPrefs.SetInt("jeepLevelCompleted", ++i);

                once = true;
            }
        }

        LevelComplete.gameObject.SetActive(true);
        // Adds 500 to the saved coin total on every call with no once guard, and a missing key
        // reads as 0.
        PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + 500));
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            GoogleMobileAdsScript.Instance.ShowInterstitial();
            GoogleMobileAdsScript.Instance.RequestInterstitial();
        }

        LeaderBoardLanletia.Instance.OnAddScoreToLeaderBorad();
    }

    public void Restart () {
        Time.timeScale = 0.9999f;
        SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
    }
    public void MainMenu () {
        Time.timeScale = 0.9999f;
        MainMenuScript.LevelPanelOn = false;
        SceneManager.LoadScene ("MainMenu");
    }

    public void Next () {
        Time.timeScale = 0.9999f;
        // Unlike MainMenu, this sets LevelPanelOn to true before it loads the menu scene.
        MainMenuScript.LevelPanelOn = true;
        SceneManager.LoadScene ("MainMenu");

    }
    public void RateUs () {
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.car.drifting.simulator.free&hl=en");
    }

    public void Pause () {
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
    public void NotificationCloseButton()
    {
        notificationPanel.SetActive(false);
    }

   
}
