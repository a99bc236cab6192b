/*
 * Runs the main menu scene. On load it reads progress, coin balance, controls, graphics quality
 * and volume from PlayerPrefs and applies them to the UI and to QualitySettings. It also prepares
 * the Google rewarded video ad and checks achievement thresholds. The public methods are called
 * from UI buttons and toggles to switch panels, page through vehicle and level previews, buy
 * vehicles and show ads. Purchases and ad rewards both write the shared "Coins" key, and Update
 * reads it back every frame.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using VoxelBusters.NativePlugins;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Refreshed from "Coins" every frame in Update, while the coins field below changes only in
    /// Start, after a purchase and after an ad reward.
    /// </summary>
    public UnityEngine.UI.Text coinText;

    public GameObject mainMenuPanel;
    public GameObject weaponsPanel;
    public GameObject levelSelectionPanel;
    public GameObject settingsPanel;
    public GameObject BonusPanel;
    public GameObject LoadingPanel;
    public Text coins;
    public Text UnsuffiecentBalance;
    public Text PurchaseSuccesfully;
    public Button selectbutton;
    /// <summary>
    /// Indexed by a preview object's numeric name minus one, so an object named "3" toggles
    /// guns[2].
    /// </summary>
    public GameObject[] guns;
    public GameObject[] lvls;
    public GameObject GunsParents;
    public Slider Music;
    public AudioSource MusicMain;
    /// <summary>
    /// One toggle per saved quality name; Start switches on the toggle that matches the stored
    /// setting.
    /// </summary>
    public Toggle Fasest_Toogle, Fast_Toogle, Good_Toogle, Beautiful_Toogle, Fantastic_Toogle;
    static public AudioSource bClick;


    private RewardBasedVideoAd rewardBasedVideo;

    public string rewardedAdID;
    public GameObject ResultImage;

    bool AdhasShown = false;

    public Button coinButton;
    public Button vehicleButton;

    bool music;
    bool corutine;

    int qualityLevel;
    /// <summary>
    /// Holds "jeepLevelCompleted" and is only compared with 10 in Start; PlayLevel's parameter of
    /// the same name hides it.
    /// </summary>
    int n;

    private void Start()
    {
        n = PlayerPrefs.GetInt("jeepLevelCompleted", 1);

        coinText.text = (PlayerPrefs.GetInt("Coins", 0)) + "";

        // Heyzap Intialiazing
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);

        coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();

        // Invoke timers and animations run on scaled time, so the menu needs a scale of 1 even if
        // the scene was entered with time stopped.
        Time.timeScale = 1;

        music = true;
        corutine = false;
        AdhasShown = false;
        // Get the Rewarded Ad Instance.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        
        // hide result image
        ResultImage.SetActive(false);

        // Must come after rewardBasedVideo is assigned, because it calls LoadAd on that instance.
        RequestRewardBasedVideo();

        // Setting RewardBasedVideo Rewarded event
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

        // Setting Default Controls
        if (PlayerPrefs.GetString("Controls") == string.Empty)
        {
            PlayerPrefs.SetString("Controls", "Arrows");
        }

        // Setting Graphics Quality
        if (PlayerPrefs.GetString("Quality") == "Fastest")
        {
            Fasest_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(0, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Fast")
        {
            Fast_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(1, true);

        }
        else if (PlayerPrefs.GetString("Quality") == "Beautiful")
        {
            Beautiful_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(4, true);

        }
        else if (PlayerPrefs.GetString("Quality") == "Fantastic")
        {
            Fantastic_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(5, true);

        }
        else
        {
            Good_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(3, true);
        }

        // A range of 0 to 1 matches AudioSource.volume; with no saved Volume the slider starts at
        // 0.5.
        Music.maxValue = 1;
        Music.value = PlayerPrefs.GetFloat("Volume",0.5f);
        
        // These checks run once per menu load and need exact values; for example, achievement 3
        // fires only when Coins reads exactly 10000.
        if (n == 10)
        {

            LeaderBoardLanletia.Instance.UnlockAchievement1();
        }

        // SelectWeapon writes "Vehicle" as the parsed name of the chosen vehicle's parent.
        if (PlayerPrefs.GetInt("Vehicle") == 3)
        {
            LeaderBoardLanletia.Instance.UnlockAchievement2();
        }
        if (PlayerPrefs.GetInt("Coins") == 10000)
        {
            LeaderBoardLanletia.Instance.UnlockAchievement3();
        }

        if (PlayerPrefs.GetInt("Coins") == 20000)
        {
            LeaderBoardLanletia.Instance.UnlockAchievement4();
        }

        if (PlayerPrefs.GetInt("Vehicle") == 5)
        {
            LeaderBoardLanletia.Instance.UnlockAchievement5();
        }

      


    }

    private void OnDestroy()
    {
        // The rewarded ad outlives this scene, so its handler must not call this menu once it is gone.
        this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
    }

    private void Update()
    {
        // Polled every frame; once a buy flag is 1, this class only disables the matching button
        // and never enables it again.
        if (PlayerPrefs.GetInt("VehicleBuy") == 1)
        {

            vehicleButton.interactable = false;
        }

        if (PlayerPrefs.GetInt("CoinBuy") == 1)
        {

            coinButton.interactable = false;
        }
            coinText.text = (PlayerPrefs.GetInt("Coins", 0)) + "";
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }


        // The slider drives volume live, but the value is saved only in CloseSettingPanel.
        MusicMain.volume = Music.value;
    

    }

    /// <summary>
    /// Toggle.onValueChanged also fires with false when a toggle turns off, and the guard makes
    /// only the toggle turned on write the setting. The four handlers below follow the same
    /// pattern.
    /// </summary>
    public void fastet(bool value)
    {
        if (value == true)
        {

            PlayerPrefs.SetString("Quality", "Fastest");
            QualitySettings.SetQualityLevel(0, true);
        }
    }

    public void Fast(bool value)
    {

        if (value == true)
        {
            PlayerPrefs.SetString("Quality", "Fast");

            QualitySettings.SetQualityLevel(1, true);
        }
    }



    public void Good(bool value)
    {
        if (value == true)
        {

            PlayerPrefs.SetString("Quality", "Good");
           
            QualitySettings.SetQualityLevel(3, true);
        }
    }
    public void Beautiful(bool value)
    {
        if (value == true)
        {

            PlayerPrefs.SetString("Quality", "Beautiful");
            QualitySettings.SetQualityLevel(4, true);
        }
    }
    public void Fantastic(bool value)
    {
        if (value == true)
        {

            PlayerPrefs.SetString("Quality", "Fantastic");
            QualitySettings.SetQualityLevel(5, true);
        }

    }

    /// <summary>
    /// Hides the main menu, shows the vehicle panel and turns on the preview for each active slot
    /// child. The child index i is used directly as the guns index, so the panel's child order must
    /// line up with the guns array.
    /// </summary>
    public void Play()
    {
        mainMenuPanel.SetActive(false);
        weaponsPanel.SetActive(true);
        for (int i = 0; i < weaponsPanel.transform.childCount; i++)
        {

            // Only children with one-character names such as "1" count as vehicle slots.
            if (weaponsPanel.transform.GetChild(i).name.Length == 1)
            {
                if (weaponsPanel.transform.GetChild(i).gameObject.activeSelf == true) {

                    guns[i].SetActive(true);
                }

            }
        }

        levelSelectionPanel.SetActive(false);
        settingsPanel.SetActive(false);
        LoadingPanel.SetActive(false);
    }

    public void Settings()
    {
        settingsPanel.SetActive(true);
    }

    public void NextWeapon(GameObject next)
    {

        // A name of "2" shows guns[1]; a name that is not numeric makes int.Parse throw.
        guns[int.Parse(next.name) - 1].SetActive(true);
        next.SetActive(true);

    }

    public void thisWeapon(GameObject th)
    {
        // Hides both the preview and the slot object itself.
        guns[int.Parse(th.name) - 1].SetActive(false);
        th.SetActive(false);
    }

    public void PrevWeapon(GameObject prev)
    {

        guns[int.Parse(prev.name) - 1].SetActive(true);
        prev.SetActive(true);
    }

    public void SelectWeapon(GameObject thisButton)
    {

        // The parent's name is the 1-based vehicle number, which Start later compares with 3 and
        // 5.
        PlayerPrefs.SetInt("Vehicle", int.Parse(thisButton.transform.parent.gameObject.name));


        mainMenuPanel.SetActive(false);
        weaponsPanel.SetActive(false);
        levelSelectionPanel.SetActive(true);
        settingsPanel.SetActive(false);
        LoadingPanel.SetActive(false);

        foreach (GameObject g in guns)
        {

            g.SetActive(false);
        }

    }

    /// <summary>
    /// Hides every vehicle preview along with the given panel.
    /// </summary>
    public void DeactivateMenu(GameObject thisPanel)
    {

        foreach (GameObject g in guns)
        {

            g.SetActive(false);
        }
        thisPanel.SetActive(false);

    }

    public void ActivateMenu(GameObject thisPanel)
    {

        GunsParents.SetActive(true);
        thisPanel.SetActive(true);
        // Only a panel named exactly "Vehicles" restores the previews, using the same slot scan as
        // Play.
        if (thisPanel.transform.name == "Vehicles")
        {
            for (int i = 0; i < weaponsPanel.transform.childCount; i++)
            {

                if (weaponsPanel.transform.GetChild(i).name.Length == 1)
                {
                    if (weaponsPanel.transform.GetChild(i).gameObject.activeSelf == true)
                    {

                        guns[i].SetActive(true);
                    }

                }
            }
        }
    }

    /// <summary>
    /// Records the level and shows the loading panel; this method does not change scenes itself.
    /// </summary>
    public void PlayLevel(int n)
    {

        levelSelectionPanel.SetActive(false);

        LoadingPanel.SetActive(true);

        PlayerPrefs.SetInt("Level", n);
    }

    public void CloseSettings()
    {

        // Closing goes through the animator's bool rather than SetActive, so the animator's states
        // decide when the panel disappears.
        settingsPanel.GetComponent<Animator>().SetBool("PauseMenuOff", true);

    }

    public void CloseBonusPanel()
    {

        BonusPanel.GetComponent<Animator>().SetBool("PauseMenuOff", true);
        GunsParents.SetActive(true);
        corutine = false;

    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }

    public void militaryAdd()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.military.truck.driving");
    }

    /// <summary>
    /// Called by name through Invoke, so renaming this method silently stops the message from
    /// hiding.
    /// </summary>
    void OffText1()
    {

        UnsuffiecentBalance.gameObject.SetActive(false);
    }

    void OffText2()
    {

        PurchaseSuccesfully.gameObject.SetActive(false);
    }

    public void BuyWeapon(GameObject buyButton)
    {

        // The price comes from the text under the scene object named "VehiclePrice"; text that is
        // not a number throws here.
        int price = int.Parse(GameObject.Find("VehiclePrice").GetComponentInChildren<Text>().text);


        // With 300 coins and a price of 500, the shortage message shows for 2 seconds and nothing
        // is saved.
        if (PlayerPrefs.GetInt("Coins", 0) < price)
        {
            UnsuffiecentBalance.gameObject.SetActive(true);
            Invoke("OffText1", 2);
        }
        else
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - price);
            // The unlock key is the parent's name; for a parent named "2", the key "2" is set to
            // "Unlocked".
            PlayerPrefs.SetString(buyButton.gameObject.transform.parent.gameObject.name, "Unlocked");
            this.coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
            PurchaseSuccesfully.gameObject.SetActive(true);
            Invoke("OffText2", 2);
            buyButton.gameObject.SetActive(false);
            // GameObject.Find returns only active objects, so once hidden here the price cannot be
            // found again by this lookup.
            UnityEngine.GameObject.Find("VehiclePrice").SetActive(false);
            UnityEngine.GameObject.Find("Select").GetComponent<Image>().enabled = true;
        }
    }

    public void BonusButton()
    {

        GunsParents.SetActive(false);
        BonusPanel.SetActive(true);
        // Setting the bool to false lets the animator play the panel's open state; CloseBonusPanel
        // sets it back to true.
        BonusPanel.GetComponent<Animator>().SetBool("PauseMenuOff", false);
    }
    public void ShowRewardedAd()
    {
        // A fresh load is started, but Show succeeds only if an earlier load has already finished;
        // otherwise the not-available message appears.
        RequestRewardBasedVideo();
        ShowRewardedVideoAds();
    }

    void GiveReward()
    {
        // Adds the same 500 coins as the reward handler, for example 1200 to 1700.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + 500);
        coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
        LeaderBoardLanletia.Instance.OnAddScoreToLeaderBorad();

    }

    public void CloseSettingPanel()
    {
        settingsPanel.SetActive(false);
        mainMenuPanel.SetActive(true);

        // Update keeps MusicMain.volume equal to the slider, so this stores the slider's current
        // value.
        PlayerPrefs.SetFloat("Volume", MusicMain.volume);

        // The interstitial is shown first, then the next one is requested.
        GoogleMobileAdsScript.Instance.ShowInterstitial();
        GoogleMobileAdsScript.Instance.RequestInterstitial();
    }


    public void Quit()
    {

        Application.Quit();
    }


    public void QuitPanel()
    {
        Heyzap.HZInterstitialAd.Show();

    }
    public void RequestRewardBasedVideo()
    {
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the rewarded video ad with our request.
        this.rewardBasedVideo.LoadAd(request, rewardedAdID);
    }

    public void ShowRewardedVideoAds()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {

            this.rewardBasedVideo.Show();
            // Starts loading the next ad right after showing this one.
            RequestRewardBasedVideo();
         }  
        else
        {
            ResultImage.SetActive(true);
            ResultImage.GetComponentInChildren<Text>().text = "Sorry, the ad  is   not  available";
            // Setoff hides the message after 2 seconds.
            Invoke("Setoff", 2);

        }
    }

    /// <summary>
    /// Subscribed in Start and removed in OnDestroy; the ad SDK calls it when the viewer earns the
    /// reward.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        ResultImage.SetActive(true);
        ResultImage.GetComponentInChildren<Text>().text = "Great, you have been rewarded with 500 coins";
        Invoke("Setoff", 2);

        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + 500);
        coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
        LeaderBoardLanletia.Instance.OnAddScoreToLeaderBorad();
    }

    void Setoff()
    {
        // Runs from the 2-second Invoke calls in the ad methods.
        ResultImage.SetActive(false);
        AdhasShown = false;
    }

    // level update wali
    public void NextLevel(GameObject next)
    {

        // Uses the same mapping as the vehicle previews: a name of "4" shows lvls[3].
        lvls[int.Parse(next.name) - 1].SetActive(true);
        next.SetActive(true);

    }

    public void thisLevel(GameObject th)
    {
        // Hides both the level preview and the object passed in.
        lvls[int.Parse(th.name) - 1].SetActive(false);
        th.SetActive(false);
    }

    public void PrevLevel(GameObject prev)
    {

        lvls[int.Parse(prev.name) - 1].SetActive(true);
        prev.SetActive(true);
    }
}
