/*
 * Runs the main menu. It switches between the main, level, settings and loading panels and keeps
 * player settings in the PlayerPrefs keys Volume, Controls, Gearbox, Quality and Level. Start
 * reads the stored values, turns on the matching toggles and applies the quality level. The toggle
 * callbacks below write the values back. StartLevelNo stores the chosen level number and shows the
 * loading panel. The static LevelPanelOn flag lets the menu open straight on the level panel when
 * it loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour
{

    public GameObject SettingPanel;
    public GameObject LevelPanel;
    public GameObject MainMenuPanel;
    public GameObject loadingPanel;

    public Slider Music;
    public AudioSource MusicMain;
    public Toggle Steering_Toggle, Tilt_Toggle, Arrow_Toggle, Automatic_Toggle, manual_Toggle, Fasest_Toogle, Fast_Toogle, Good_Toogle, Beautiful_Toogle, Fantastic_Toogle;

    /// <summary>
    /// Because the field is static, its value outlasts scene loads. Start reads it to decide which
    /// panel to show first.
    /// </summary>
    public static bool LevelPanelOn = false;

    void Start()
    {
        Music.maxValue = 1;
        // The slider runs from 0 to 1 and starts at 0.5 when no volume has been saved.
        Music.value = PlayerPrefs.GetFloat("Volume", 0.5f);
        // An empty Controls value is saved as Arrows here, before the controls check below, so
        // Arrow_Toggle ends up on.
        if (PlayerPrefs.GetString("Controls") == string.Empty)
        {
            PlayerPrefs.SetString("Controls", "Arrows");

        }
        // An empty Gearbox value only turns on the Automatic toggle and saves nothing. A value
        // other than Automatic or Manual turns on no toggle.
        if (PlayerPrefs.GetString("Gearbox") == string.Empty)
        {

            Automatic_Toggle.isOn = true;

        }
        else if (PlayerPrefs.GetString("Gearbox") == "Automatic")
        {
            Automatic_Toggle.isOn = true;

        }

        else if (PlayerPrefs.GetString("Gearbox") == "Manual")
        {
            manual_Toggle.isOn = true;

        }

        // A Controls value that is not Arrows, Steering or Tilt turns on no toggle.
        if (PlayerPrefs.GetString("Controls") == "Arrows")
        {
            Arrow_Toggle.isOn = true;
        }

        else if (PlayerPrefs.GetString("Controls") == "Steering")
        {
            Steering_Toggle.isOn = true;
        }
        else if (PlayerPrefs.GetString("Controls") == "Tilt")
        {
            Tilt_Toggle.isOn = true;
        }


        // The quality names map to levels 0, 1, 4 and 5. Any other value, including Good or a
        // missing key, falls to the else branch and uses level 3. Level 2 is never chosen. The
        // second argument, true, also applies the costly changes.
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

        if (LevelPanelOn)
        {
            LevelPanel.SetActive(true);
            MainMenuPanel.SetActive(false);
        }

    }

    public void Back()
    {
        LevelPanel.gameObject.SetActive(false);
        MainMenuPanel.gameObject.SetActive(true);
    }

    void Update()
    {
        // The slider is copied into the audio source every frame, so volume changes are heard at
        // once. They are only saved in CloseSettingPanel.
        MusicMain.volume = Music.value;
    }

    public void Play()
    {

        LevelPanel.gameObject.SetActive(true);
        MainMenuPanel.gameObject.SetActive(false);
    }


    public void Settings()
    {

        SettingPanel.gameObject.SetActive(true);
        MainMenuPanel.gameObject.SetActive(false);
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void CloseSettingPanel()
    {
        SettingPanel.gameObject.SetActive(false);
        MainMenuPanel.gameObject.SetActive(true);

        // Saves MusicMain.volume, which Update keeps equal to the slider value.
        PlayerPrefs.SetFloat("Volume", MusicMain.volume);

    }

    /// <summary>
    /// A toggle callback only acts when the toggle is turned on and ignores being turned off, so
    /// the toggle turned on last decides the saved value.
    /// </summary>
    public void TiltA(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Controls", "Tilt");
        }
    }
    public void Steering(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Controls", "Steering");
        }
    }
    public void Arrows(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Controls", "Arrows");
        }
    }

    public void AutomaticGear(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Gearbox", "Automatic");
        }
    }
    public void ManualGear(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Gearbox", "Manual");
        }
    }
    /// <summary>
    /// Each quality callback both saves the name and applies its level at once, using the same
    /// name-to-level pairs that Start reads.
    /// </summary>
    public void fastet(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Fastest");
            QualitySettings.SetQualityLevel(0, true);
        }
    }
    public void Fast(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Fast");
            QualitySettings.SetQualityLevel(1, true);
        }
    }
    public void Good(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Good");
            QualitySettings.SetQualityLevel(3, true);
        }
    }
    public void Beautiful(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Beautiful");
            QualitySettings.SetQualityLevel(4, true);
        }
    }

    public void Fantastic(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Fantastic");
            QualitySettings.SetQualityLevel(5, true);

        }
    }

    /// <summary>
    /// This only stores the level number and swaps panels; no scene is loaded here.
    /// </summary>
    public void StartLevelNo(int n)
    {
        PlayerPrefs.SetInt("Level", n);
        LevelPanel.SetActive(false);
        loadingPanel.SetActive(true);
    }

}
