/*
 * Checks the free-drive scene: saved prefs choose the active car, its start position, the camera's
 * target and the steering flags, and the in-game buttons pause, mute, rate, restart and leave.
 * Each test starts with Play.Start, which clears saves, resets time scale, volume and the captured
 * output, and loads the scene, so each assertion sees only what happened after that call.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class FreeDriveTests
{
    [Fact]
    public void FreeDriveStartsTheSavedCarAtTheStartAndItsButtonsWork()
    {
        // Simulator is set first, so the Drift assertion after the short wait shows that the scene
        // changes the behavior type, not that it was already Drift.
        RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Simulator;
        Start("Free", "Vehicle", 2, "Controls", "Steering");
        Assert.True(Shown("Car2"));
        Assert.False(Shown("Car1"));
        Assert.Equal(new Vector3(20, 0, 50), Obj("Car2").transform.position);
        Assert.Equal("Car2", Obj("Camera").GetComponent<RCC_Camera>().playerCar.name);
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.instance.useAccelerometerForSteering);
        Do("wait 0.1");
        Assert.Equal(RCC_Settings.BehaviorType.Drift, RCC_Settings.instance.behaviorType);

        Do("click GameManager Pause");
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.True(Shown("Pause"));
        Assert.Contains("UnityAds: ad shown", Output.ToString());
        Do("click GameManager Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("Pause"));
        Do("click GameManager Music");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("MusicOff", Obj("MusicButton").GetComponent<Image>().sprite.name);
        Do("click GameManager Music");
        // Unmuting gives 0.5, not the 1 that Play.Start set, so the restored volume does not come
        // from the listener's earlier value.
        Assert.Equal(0.5f, AudioListener.volume);
        Do("click GameManager RateUs");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.car.drifting.simulator.free", Output.ToString());
        // Restart is pressed from the pause menu, and the assertions after it show that reloading
        // leaves time running at 1 and the pause panel hidden.
        Do("click GameManager Pause", "click GameManager Restart", "wait 0.1");
        Assert.Equal("Free", Engine.SceneName);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("Pause"));
        Do("click GameManager MainMenu", "wait 0.1");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.True(Shown("MainPanel"));
    }

    [Fact]
    public void SavedControlsSetTheSteeringFlags()
    {
        Start("Free", "Controls", "Tilt");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
        Start("Free", "Controls", "Arrows");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.instance.useAccelerometerForSteering);
        // This flag is set by hand before a start with no Controls pref, and it stays true, so
        // without a saved choice the scene leaves the steering flags as they were.
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        Start("Free");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
    }
}
