/*
 * Checks the main menu scene: panel navigation, settings toggles and whether they survive a
 * reload, starting a level through the loading screen, which level icons are open, and which
 * achievements are reported at start. Persistence is tested by reloading with Engine.LoadScene
 * rather than Play.Start, because Play.Start would clear the saved prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MenuNavigation()
    {
        Start("MainMenu");
        Do("wait 0.1", "click Menu Play");
        Assert.True(Shown("LevelPanel"));
        Assert.False(Shown("MainPanel"));
        Do("click Menu Back");
        Assert.False(Shown("LevelPanel"));
        Do("click Menu Settings");
        Assert.True(Shown("SettingPanel"));
        Assert.False(Shown("MainPanel"));
        Do("click MusicSlider set_value 0.3", "wait 0.1", "click Menu CloseSettingPanel");
        Assert.False(Shown("SettingPanel"));
        Assert.True(Shown("MainPanel"));
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume"));
        Do("click Menu Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MenuSettingsAreSavedAndRestoredAtTheNextStart()
    {
        Start("MainMenu");
        Do("wait 0.1");
        // With no saved prefs, the defaults are Arrows steering, automatic gears, Good quality and
        // music at 0.5, and Controls is written as Arrows at start.
        Assert.True(Obj("Arrows").GetComponent<Toggle>().isOn);
        Assert.True(Obj("Automatic").GetComponent<Toggle>().isOn);
        Assert.True(Obj("Good").GetComponent<Toggle>().isOn);
        Assert.Equal(0.5f, Obj("MenuMusic").GetComponent<AudioSource>().volume);
        Assert.Equal("Arrows", PlayerPrefs.GetString("Controls"));

        Do("click MusicSlider set_value 0.8", "wait 0.1");
        Assert.Equal(0.8f, Obj("MenuMusic").GetComponent<AudioSource>().volume);
        Do("click Menu TiltA true", "click Menu ManualGear true", "click Menu Beautiful true");
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        // Turning Steering off leaves the Tilt choice in place, and fastet maps to quality level
        // 0.
        Do("click Menu Steering false", "click Menu fastet true");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal("Tilt", PlayerPrefs.GetString("Controls"));

        // Each quality toggle sets a fixed level: Fast 1, Good 3, Fantastic 5, alongside fastet 0
        // and Beautiful 4 above. Fantastic, set last, is the value expected after the reload.
        foreach ((string toggle, int level) in new[] { ("Fast", 1), ("Good", 3), ("Fantastic", 5) })
        {
            Do("click Menu " + toggle + " true");
            Assert.Equal(level, QualitySettings.GetQualityLevel());
        }
        // Quality is forced to 0 before reloading, so reading 5 afterwards proves that the saved
        // setting is reapplied and not simply left over.
        QualitySettings.SetQualityLevel(0, true);
        Engine.LoadScene("MainMenu");
        Do("wait 0.1");
        Assert.True(Obj("Tilt").GetComponent<Toggle>().isOn);
        Assert.True(Obj("Manual").GetComponent<Toggle>().isOn);
        Assert.True(Obj("Fantastic").GetComponent<Toggle>().isOn);
        Assert.Equal(5, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void StartingALevelSavesItAndShowsTheLoadingPanel()
    {
        Start("MainMenu");
        // Both routes, StartLevelNo from the menu and PlayLevel from the garage, save the number
        // as Level and swap the level panel for Loading.
        Do("wait 0.1", "click Menu Play", "click Menu StartLevelNo 7");
        Assert.Equal(7, PlayerPrefs.GetInt("Level"));
        Assert.False(Shown("LevelPanel"));
        Assert.True(Shown("Loading"));

        Start("MainMenu");
        Do("wait 0.1", "click Garage ActivateMenu LevelSelection", "click Garage PlayLevel 9");
        Assert.Equal(9, PlayerPrefs.GetInt("Level"));
        Assert.False(Shown("LevelSelection"));
        Assert.True(Shown("Loading"));
    }

    [Fact]
    public void LoadingScreenFillsShowsOneInterstitialAndLoadsTheTrack()
    {
        Start("MainMenu");
        Do("wait 0.1", "click Menu StartLevelNo 1", "wait 1");
        // After one second the bar is about half full, checked to one decimal place. The
        // interstitial appears between 1 and 1.8 s, and the track loads between 1.8 and 2 s.
        Assert.Equal(0.5f, Obj("LoadingBar").GetComponent<Slider>().value, 1);
        Assert.Equal(0, Printed("interstitial interstitial-unit shown"));
        Do("wait 0.8");
        Assert.Equal(1, Printed("interstitial interstitial-unit shown"));
        Assert.Equal("MainMenu", Engine.SceneName);
        Do("wait 0.2");
        Assert.Equal("LS-1", Engine.SceneName);
    }

    /// <summary>
    /// Levels map to track scenes in groups: level 3 loads LS-2 and level 23 loads LS-3, and the
    /// object named Level plus the number is active there.
    /// </summary>
    [Theory]
    [InlineData(3, "LS-2")]
    [InlineData(23, "LS-3")]
    public void LoadingScreenLoadsTheTrackOfTheLevel(int level, string scene)
    {
        Start("MainMenu", "Level", level);
        Do("wait 0.1", "click Menu StartLevelNo " + level, "wait 2");
        Assert.Equal(scene, Engine.SceneName);
        Assert.True(Shown("Level" + level));
    }

    [Fact]
    public void LevelIconsOpenUpToTheLastCompletedLevel()
    {
        // jeepLevelCompleted = 3 opens icons up to Level3 and locks Level4; with nothing saved,
        // only Level1 is open.
        Start("MainMenu", "jeepLevelCompleted", 3);
        Do("click Menu Play", "wait 0.1");
        Assert.True(Obj("Level3").GetComponent<Button>().enabled);
        Assert.False(Shown("Level3/Lock"));
        Assert.False(Obj("Level4").GetComponent<Button>().enabled);
        Assert.True(Shown("Level4/Lock"));

        Start("MainMenu");
        Do("click Menu Play", "wait 0.1");
        Assert.True(Obj("Level1").GetComponent<Button>().enabled);
        Assert.False(Obj("Level2").GetComponent<Button>().enabled);
    }

    [Fact]
    public void AchievementsAtMenuStart()
    {
        // Level 10, vehicle 3 and 10000 coins report achievements 1 to 3 but not 4 or 5, while
        // vehicle 5 and 20000 coins with no level progress report 4 and 5 but not 1. The trailing
        // space stops achievement1 from matching a longer ID.
        Start("MainMenu", "jeepLevelCompleted", 10, "Vehicle", 3, "Coins", 10000);
        Do("wait 0.1");
        string reported = Output.ToString();
        Assert.Contains("achievement1 ", reported);
        Assert.Contains("achievement2 ", reported);
        Assert.Contains("achievement3 ", reported);
        Assert.DoesNotContain("achievement4", reported);
        Assert.DoesNotContain("achievement5", reported);

        Start("MainMenu", "Vehicle", 5, "Coins", 20000);
        Do("wait 0.1");
        reported = Output.ToString();
        Assert.Contains("achievement4 ", reported);
        Assert.Contains("achievement5 ", reported);
        Assert.DoesNotContain("achievement1", reported);
    }
}
