/*
 * Drives the garage panels of the MainMenu scene with command strings and checks the result
 * through what is shown, the saved prefs and the printed output. Vehicle and level pages are paged
 * by naming both the page being left and the one to show. Selection and purchases are read back
 * from the Vehicle and Coins prefs and from a per-vehicle key holding "Unlocked". The settings,
 * bonus, store and quit buttons are checked through animator flags, button states and printed ad
 * and link lines.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GarageTests
{
    [Fact]
    public void GarageShowsSwitchesAndSelectsVehiclesAndPagesLevels()
    {
        Start("MainMenu");
        Do("wait 0.1", "click Garage Play");
        Assert.True(Shown("Vehicles/1"));
        Assert.True(Shown("Truck1"));
        // thisWeapon names the page being left and NextWeapon the one to show, and the truck model
        // follows the page: Truck1 for page 1, Truck2 for page 2.
        Do("click Garage thisWeapon Vehicles/1", "click Garage NextWeapon Vehicles/2");
        Assert.False(Shown("Truck1"));
        Assert.True(Shown("Vehicles/2"));
        Assert.True(Shown("Truck2"));
        Do("click Garage thisWeapon Vehicles/2", "click Garage PrevWeapon Vehicles/1");
        Assert.True(Shown("Truck1"));
        // Selecting page 1 saves Vehicle = 1 and moves on to level selection, which hides both the
        // vehicle pages and the truck model.
        Do("click Garage SelectWeapon Vehicles/1/Select");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("Vehicles"));
        Assert.False(Shown("Truck1"));

        Do("click Garage thisLevel LevelSelection/1", "click Garage NextLevel LevelSelection/2");
        Assert.True(Shown("LevelSelection/2"));
        Assert.False(Shown("LevelSelection/1"));
        Do("click Garage thisLevel LevelSelection/2", "click Garage PrevLevel LevelSelection/1");
        Assert.True(Shown("LevelSelection/1"));

        // Reopening Vehicles brings Truck1 back, so the model shown is tied to the Vehicles menu
        // being active and not only to page switches.
        Do("click Garage DeactivateMenu LevelSelection", "click Garage ActivateMenu Vehicles");
        Assert.False(Shown("LevelSelection"));
        Assert.True(Shown("Truck1"));
        Do("click Garage DeactivateMenu Vehicles");
        Assert.False(Shown("Vehicles"));
        Assert.False(Shown("Truck1"));
    }

    [Fact]
    public void TheChosenVehicleDrivesTheLevel()
    {
        Start("MainMenu", "Coins", 5000);
        // Vehicle 2 is bought with 5000 coins before it is selected, and the last two-second wait
        // covers the loading screen before LS-1 comes up with Car2 as the camera's player car.
        Do("wait 0.1", "click Garage Play", "click Garage thisWeapon Vehicles/1", "click Garage NextWeapon Vehicles/2",
            "wait 0.1", "click Garage BuyWeapon Buy", "click Garage SelectWeapon Vehicles/2/Select", "click Garage PlayLevel 1", "wait 2");
        Assert.Equal("LS-1", Engine.SceneName);
        Assert.True(Shown("Car2"));
        Assert.False(Shown("Car1"));
        Assert.Equal("Car2", Obj("Camera").GetComponent<RCC_Camera>().playerCar.name);
    }

    [Fact]
    public void BuyingAVehicleTakesItsPriceAndUnlocksItOnlyWithEnoughCoins()
    {
        // The second purchase shows the price: 2500 minus the price leaves 500, so vehicle 3 costs
        // 2000 and these 1500 coins are not enough.
        Start("MainMenu", "Coins", 1500);
        Do("wait 0.1", "click Garage Play", "click Garage thisWeapon Vehicles/1", "click Garage NextWeapon Vehicles/3", "wait 0.1",
            "click Garage BuyWeapon Buy");
        // A failed purchase leaves Coins and the unlock key unchanged, keeps Buy visible and
        // Select's image disabled, and shows InsufficientBalance for about two seconds.
        Assert.Equal(1500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("", PlayerPrefs.GetString("3"));
        Assert.True(Shown("Vehicles/3/Buy"));
        Assert.False(Obj("Vehicles/3/Select").GetComponent<Image>().enabled);
        Assert.True(Shown("InsufficientBalance"));
        Do("wait 2.1");
        Assert.False(Shown("InsufficientBalance"));

        // Coins is raised directly in prefs without a restart, so the Buy click must read the
        // current saved balance.
        PlayerPrefs.SetInt("Coins", 2500);
        Do("click Garage BuyWeapon Buy");
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Unlocked", PlayerPrefs.GetString("3"));
        Assert.False(Shown("Vehicles/3/Buy"));
        Assert.False(Shown("Vehicles/3/VehiclePrice"));
        Assert.True(Obj("Vehicles/3/Select").GetComponent<Image>().enabled);
        Assert.True(Shown("PurchaseSuccessful"));
        Do("wait 2.1");
        Assert.False(Shown("PurchaseSuccessful"));
    }

    [Fact]
    public void AnUnlockedVehicleShowsNoLockOrPriceAtTheNextStart()
    {
        // Vehicle 2 is saved as Unlocked before the scene starts. The test expects its Buy object
        // to be gone, so Obj throws, while its price object is only deactivated.
        Start("MainMenu", "2", "Unlocked");
        Do("wait 0.1", "click Garage Play", "click Garage NextWeapon Vehicles/2", "click Garage NextWeapon Vehicles/3", "wait 0.1");
        Assert.Throws<System.ArgumentException>(() => Obj("Vehicles/2/Buy"));
        Assert.False(Obj("Vehicles/2/VehiclePrice").activeSelf);
        Assert.True(Obj("Vehicles/2/Select").GetComponent<Image>().enabled);
        Assert.True(Shown("Vehicles/3/Buy"));
        Assert.True(Shown("Vehicles/3/VehiclePrice"));
        Assert.False(Obj("Vehicles/3/Select").GetComponent<Image>().enabled);
    }

    [Fact]
    public void RewardedVideoGivesCoinsOrSaysItIsNotAvailable()
    {
        Start("MainMenu");
        // One rewarded ad, requested after a trip through a level and back with Next, adds 500
        // coins to a zero balance and reports 500 on the coins leaderboard.
        Do("wait 0.1", "click Menu StartLevelNo 1", "wait 2", "click GameManager Next", "wait 0.1", "click Garage ShowRewardedAd");
        Assert.Equal(1, Printed("rewarded video rewarded-video-unit shown"));
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Great, you have been rewarded with 500 coins", Text("ResultText"));
        Assert.Contains("score 500 on coins", Output.ToString());
        Do("wait 2.1");
        Assert.False(Shown("ResultImage"));

        Start("MainMenu");
        // With the rewarded ad ID empty, no coins are paid and the failure message appears; the
        // uneven spacing in the expected text is matched exactly.
        Obj("Garage").GetComponent<MenuManager>().rewardedAdID = "";
        Do("wait 0.1", "click Garage ShowRewardedAd");
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Sorry, the ad  is   not  available", Text("ResultText"));
        Do("wait 2.1");
        Assert.False(Shown("ResultImage"));
    }

    [Fact]
    public void GaragePanelsSettingsAndStoreButtons()
    {
        Start("MainMenu");
        Do("wait 0.1", "click Garage Settings");
        Assert.True(Shown("GarageSettings"));
        // The Beautiful toggle sets quality level 4, and the slider sets the garage music source's
        // volume directly.
        Do("click GarageMusicSlider set_value 0.7", "click Garage Beautiful true", "wait 0.1");
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.Equal(0.7f, Obj("GarageMusic").GetComponent<AudioSource>().volume);
        // Closing takes two steps: CloseSettings only sets the animator's PauseMenuOff flag, and
        // CloseSettingPanel then hides the panel, saves Volume and Quality, and shows one
        // interstitial.
        Do("click Garage CloseSettings");
        Assert.True(Obj("GarageSettings").GetComponent<Animator>().GetBool("PauseMenuOff"));
        Do("click Garage CloseSettingPanel");
        Assert.False(Shown("GarageSettings"));
        Assert.True(Shown("GaragePanel"));
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal("Beautiful", PlayerPrefs.GetString("Quality"));
        Assert.Equal(1, Printed("interstitial interstitial-unit shown"));
        // A second CloseSettingPanel prints another interstitial, so each call shows one even when
        // the panel is already hidden.
        Do("click Garage CloseSettingPanel");
        Assert.Equal(2, Printed("interstitial interstitial-unit shown"));

        Do("click Garage ActivateMenu Vehicles", "click Garage BonusButton");
        Assert.True(Shown("Bonus"));
        Assert.False(Shown("Models"));
        Do("click Garage CloseBonusPanel");
        Assert.True(Obj("Bonus").GetComponent<Animator>().GetBool("PauseMenuOff"));
        Assert.True(Shown("Truck1"));

        // Prefs change without any button click, and the short wait lets the coin label and
        // buttons refresh from them. A purchase key set to 1 disables its button.
        PlayerPrefs.SetInt("Coins", 1200);
        PlayerPrefs.SetInt("VehicleBuy", 1);
        Do("wait 0.1");
        Assert.Equal("1200", Text("GaragePanel/Coins"));
        Assert.False(Obj("VehicleBuy").GetComponent<Button>().interactable);
        Assert.True(Obj("CoinBuy").GetComponent<Button>().interactable);
        PlayerPrefs.SetInt("CoinBuy", 1);
        Do("wait 0.1");
        Assert.False(Obj("CoinBuy").GetComponent<Button>().interactable);

        Do("click Garage QuitPanel", "click Garage MoreGames", "click Garage militaryAdd");
        Assert.Contains("Heyzap: interstitial shown", Output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Games", Output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.military.truck.driving", Output.ToString());
        // Escape alone requests quit, and the flag is reset before the Quit button so that the
        // second assertion is about the button alone.
        Do("key Escape", "wait 0.1");
        Assert.True(Engine.QuitRequested);
        Engine.QuitRequested = false;
        Do("click Garage Quit");
        Assert.True(Engine.QuitRequested);
    }
}
