/*
 * Checks the track scenes: how setup picks the car, level, timer and weather from prefs, the
 * countdown, the lap and place counts from waypoints, the win and lose conditions, the pay and
 * unlock at level end, and the in-level buttons. Play.Level starts LS-1 with the Level pref set,
 * and DriveLap moves the car over the four waypoints in order. UnityAd and Interstitial are the
 * printed lines that are counted to tell how many ads were shown.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RaceTests
{
    const string UnityAd = "UnityAds: ad shown";
    const string Interstitial = "interstitial interstitial-unit shown";

    [Fact]
    public void LevelSetupActivatesTheSavedCarTheLevelTheTimerAndTheBriefing()
    {
        // Both steering flags are set first, so the assertions after setup show that the level
        // clears them for the mobile controller.
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        RCC_Settings.instance.useAccelerometerForSteering = true;
        Level(2, "Vehicle", 3);
        Assert.True(Shown("Car3"));
        Assert.False(Shown("Car1"));
        Assert.Equal("Car3", Obj("Camera").GetComponent<RCC_Camera>().playerCar.name);
        Assert.True(Shown("Level2"));
        Assert.False(Shown("Level1"));
        // Level 2 reads the minutes from timer[1], so the timer list is indexed by level minus
        // one.
        Assert.Equal(Obj("LevelManager").GetComponent<LevelManager>().timer[1].x, Obj("Timer").GetComponent<Timer>().minutes);
        Assert.True(Shown("Rain"));
        Assert.Equal(RCC_Settings.ControllerType.Mobile, RCC_Settings.instance.controllerType);
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.instance.useAccelerometerForSteering);
        // The briefing is typed out over time: one letter at 0.01 s and five by 0.46 s. The panel
        // is still shown at 8.91 s and gone by 9.11 s.
        Do("wait 0.01");
        Assert.Equal("C", Text("BriefingText"));
        Do("wait 0.45");
        Assert.Equal("Compl", Text("BriefingText"));
        Do("wait 8.45");
        Assert.True(Shown("Briefing"));
        Do("wait 0.2");
        Assert.False(Shown("Briefing"));

        Level(3);
        Assert.True(Shown("Car1"));
        Assert.False(Shown("Rain"));
        Level(23);
        Assert.True(Shown("Rain"));
    }

    [Fact]
    public void CountdownRollsOverAMinuteAndEndsTheGameOnce()
    {
        Level(1);
        Timer timer = Obj("Timer").GetComponent<Timer>();
        // Elapsed time reaches 10.1 s, and 70 - 10.1 = 59.9 seconds shows as 00:59. After 59 more
        // seconds the clock reads 00:00 and GameOver appears, and the single ad printed one second
        // later shows the game ends only once.
        timer.minutes = 1;
        timer.seconds = 10;
        Do("wait 0.1");
        Assert.Equal("01:10", Text("Timer"));
        Do("wait 10");
        Assert.Equal("00:59", Text("Timer"));
        Assert.False(Shown("GameOver"));
        Do("wait 59");
        Assert.Equal("00:00", Text("Timer"));
        Assert.True(Shown("GameOver"));
        Do("wait 1");
        Assert.Equal(1, Printed(UnityAd));
    }

    [Fact]
    public void PassingTheWaypointsInOrderCountsALapAndCompletesTheLevel()
    {
        Level(1);
        Do("wait 0.1");
        Assert.Equal("0", Text("Level1/Lap"));
        Assert.Equal("1", Text("Level1/TotalLaps"));
        // Jumping straight to the second waypoint counts nothing, so waypoints count only from the
        // first, in order.
        Do("move Car1 100 0 100", "wait 0.1");
        Assert.Equal("0", Text("Level1/Lap"));
        DriveLap();
        Assert.Equal("1", Text("Level1/Lap"));
        // Finishing the only lap slows time to 0.5, and LevelComplete appears between 1.9 and 2.1
        // s later.
        Assert.Equal(0.5f, Time.timeScale);
        Do("wait 1.9");
        Assert.False(Shown("LevelComplete"));
        Do("wait 0.2");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void PlaceComesFromLapsAndWaypointsAndATieKeepsTheLastPlace()
    {
        Level(4);
        Do("wait 0.1");
        Assert.Equal("", Text("Place"));
        // Both trucks reach the first waypoint before Car1, and Car1 stays third after matching
        // them, so a tie leaves the player behind.
        Do("move TruckA 0 0 100", "move TruckB 0 0 100", "wait 0.04");
        Assert.Equal("3", Text("Place"));
        Do("move Car1 0 0 100", "wait 0.04");
        Assert.Equal("3", Text("Place"));
        Do("move TruckA 100 0 100", "wait 0.04", "move TruckA 100 0 0", "wait 0.04", "move TruckA 0 0 0", "wait 0.04");
        Do("move Car1 100 0 100", "wait 0.04");
        Assert.Equal("2", Text("Place"));
        // Car1's lap counter reaches 1 while it stays second behind TruckA, which passed those
        // points first; it moves ahead only on a later waypoint.
        Do("move Car1 100 0 0", "wait 0.04", "move Car1 0 0 0", "wait 0.04");
        Assert.Equal("1", Text("Lap"));
        Assert.Equal("2", Text("Place"));
        Do("move Car1 0 0 100", "wait 0.04");
        Assert.Equal("2", Text("Place"));
        Do("move Car1 100 0 100", "wait 0.04");
        Assert.Equal("1", Text("Place"));
        Do("move TruckA 0 0 100", "wait 0.04", "move TruckA 100 0 100", "wait 0.04", "move TruckA 100 0 0", "wait 0.04");
        Assert.Equal("2", Text("Place"));
        Do("move Car1 100 0 0", "wait 0.04", "move Car1 0 0 0", "wait 0.04");
        Assert.Equal("2", Text("Lap"));
        Assert.Equal("1", Text("Place"));
    }

    [Fact]
    public void APlaceDecidedLevelCompletesOnlyWithThePlaceNeeded()
    {
        // Level 2 is decided by place: finishing the lap first completes it within about 6 s, and
        // finishing behind TruckA ends in GameOver instead.
        Level(2);
        Do("wait 0.1");
        DriveLap();
        Assert.Equal("1", Text("Place"));
        Do("wait 6.1");
        Assert.True(Shown("LevelComplete"));
        Assert.False(Shown("GameOver"));

        Level(2);
        Do("wait 0.1", "move TruckA 0 0 100", "wait 0.04", "move TruckA 100 0 100", "wait 0.04", "move TruckA 100 0 0", "wait 0.04",
            "move TruckA 0 0 0", "wait 0.04");
        DriveLap();
        Assert.Equal("2", Text("Place"));
        Do("wait 6.1");
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("LevelComplete"));
    }

    [Fact]
    public void LevelNineteenCompletesWhenTheClockReachesOneMinute()
    {
        // Nothing happens during the first second. Once minutes is set to 1, time slows to 0.5
        // within 0.1 s and LevelComplete follows within 2 s.
        Level(19);
        Do("wait 1");
        Assert.Equal(1f, Time.timeScale);
        Obj("Timer").GetComponent<Timer>().minutes = 1;
        Do("wait 0.1");
        Assert.Equal(0.5f, Time.timeScale);
        Do("wait 2");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void CrashDamageFillsTheBarAndEndsTheGameOnce()
    {
        // carDamage is set before the level starts. A 57.6 hit fills the bar to 0.58, and a
        // further 50 brings GameOver between 2 and 2.2 s later with a single ad.
        RCC_CarControllerV3.carDamage = 80;
        Level(1);
        Do("wait 0.1");
        Assert.Equal(0, Obj("DamageBar").GetComponent<Image>().fillAmount);
        Assert.Equal("4", Text("CheckpointCount"));
        Do("hit Car1 TruckA 57.6", "wait 0.1");
        Assert.Equal(0.58f, Obj("DamageBar").GetComponent<Image>().fillAmount);
        Do("hit Car1 TruckA 50", "wait 1.9");
        Assert.False(Shown("GameOver"));
        Do("wait 0.2");
        Assert.True(Shown("GameOver"));
        Assert.Equal(1, Printed(UnityAd));
    }

    [Fact]
    public void HittingAnArmedTruckEndsTheGame()
    {
        Level(1);
        Do("wait 0.1", "hit Car1 TruckA 10", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);

        Level(11);
        // On level 11 a truck-on-truck hit changes nothing. Car1 hitting TruckA slows time to 0.3,
        // and GameOver appears between 3.3 and 3.5 s after the hit.
        Do("wait 0.1", "hit TruckB TruckA 10", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Do("hit Car1 TruckA 10", "wait 0.1");
        Assert.Equal(0.3f, Time.timeScale);
        Do("wait 3.2");
        Assert.False(Shown("GameOver"));
        Do("wait 0.2");
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void LevelEndPaysUnlocksAndShowsAnAd()
    {
        // Completing level 5 with 5 levels done unlocks level 6 and pays 500 coins: 100 becomes
        // 600, which is reported as the coins score.
        Level(5, "jeepLevelCompleted", 5, "Coins", 100);
        Do("wait 0.1", "click GameManager LevelCompleteFunc");
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(6, PlayerPrefs.GetInt("jeepLevelCompleted"));
        Assert.Equal(600, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, Printed(UnityAd));
        Assert.Contains("score 600 on coins", Output.ToString());

        // With Unity ads not ready, GameOver shows an interstitial instead, so the Unity ad count
        // stays at 1.
        Advertisement.Ready = false;
        Do("click GameManager GameOverFunc");
        Assert.True(Shown("GameOver"));
        Assert.Equal(1, Printed(UnityAd));
        Assert.Equal(1, Printed(Interstitial));
    }

    [Fact]
    public void LevelEndUnlocksOnlyAfterTheFurthestLevelAndOnce()
    {
        Level(2, "jeepLevelCompleted", 5);
        Do("wait 0.1", "click GameManager LevelCompleteFunc");
        Assert.Equal(5, PlayerPrefs.GetInt("jeepLevelCompleted"));

        Level(5, "jeepLevelCompleted", 5);
        // A second completion pays again, 500 each for 1000 in total, but does not unlock a second
        // level.
        Do("wait 0.1", "click GameManager LevelCompleteFunc", "click GameManager LevelCompleteFunc");
        Assert.Equal(6, PlayerPrefs.GetInt("jeepLevelCompleted"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void InLevelControls()
    {
        Level(1, "Volume", 0.4f);
        Do("wait 0.1");
        Assert.Equal(0.4f, AudioListener.volume);
        Do("click GameManager Pause");
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.True(Shown("Pause"));
        Assert.Equal(1, Printed(UnityAd));
        Do("click GameManager Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("Pause"));
        Do("click GameManager Music");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("MusicOff", Obj("MusicButton").GetComponent<Image>().sprite.name);
        Do("click GameManager Music");
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal("MusicOn", Obj("MusicButton").GetComponent<Image>().sprite.name);
        Do("click GameManager NotificationCloseButton", "click GameManager RateUs");
        Assert.False(Shown("Briefing"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.car.drifting.simulator.free", Output.ToString());

        Do("click GameManager Restart", "wait 0.1");
        Assert.True(Shown("Briefing"));
        Assert.Equal("LS-1", Engine.SceneName);
        Do("click GameManager MainMenu", "wait 0.1");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.True(Shown("MainPanel"));

        // Play.Start resets MainMenuScript.LevelPanelOn, so the level panel shown after Next comes
        // from that button alone.
        Level(1);
        Do("wait 0.1", "click GameManager Next", "wait 0.1");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.True(Shown("LevelPanel"));
        Assert.False(Shown("MainPanel"));
    }

    [Fact]
    public void MuteAtStartFollowsASavedVolumeNearZeroAndUnmutingResetsIt()
    {
        // A saved Volume of 0.01 counts as muted at start. Unmuting then writes 0.5 to prefs, the
        // listener and the Music source, not 0.01.
        Level(1, "Volume", 0.01f);
        Do("wait 0.1");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("MusicOff", Obj("MusicButton").GetComponent<Image>().sprite.name);
        Do("click GameManager Music");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Equal(0.5f, Obj("Music").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void FenceOpensAndCloses()
    {
        Level(1);
        Do("click Fence OpenAnimation");
        Assert.Equal("FenceOpen", Obj("Fence").GetComponent<Animation>().clip.name);
        Assert.True(Obj("Fence").GetComponent<Animation>().isPlaying);
        Do("click Fence CloseAnimation");
        Assert.Equal("FenceClose", Obj("Fence").GetComponent<Animation>().clip.name);
    }
}
