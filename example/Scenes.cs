/*
 * Builds each scene in code. When Engine.LoadScene calls a registered builder, the builder creates
 * objects through Obj, adds the game's components and fills their public fields. Because the
 * engine is loading, SetActive wakes nothing during the build; LoadScene wakes the active
 * components once the builder returns. The Laps table drives both each level's lap count and its
 * timer value. MainMenu and Track end with Services, while Free adds only its own ad object.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes from its scripts, each field wired as the inspector would, with blank
/// placeholders for the art.
/// </summary>
public static class Scenes
{
    /// <summary>The lap at which each level's LS script ends the race (LS19 ends on the clock).</summary>
    static readonly int[] Laps = { 1, 1, 1, 3, 2, 3, 3, 3, 2, 3, 1, 3, 2, 2, 4, 2, 4, 2, 0, 4, 5, 3, 6 };

    /// <summary>
    /// Register must run before the first LoadScene, because loading an unregistered name throws
    /// KeyNotFoundException. LS-1 to LS-3 share one builder that never reads the scene name, so the
    /// three scenes come out identical.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("LS-1", Track);
        Engine.RegisterScene("LS-2", Track);
        Engine.RegisterScene("LS-3", Track);
        Engine.RegisterScene("Free", Free);
    }

    static void MainMenu()
    {
        // The loading panel is built inactive and handed to both the main menu and the garage as
        // their loading panel.
        GameObject loading = Obj("Loading", null, false);
        loadingGamePlay loader = loading.AddComponent<loadingGamePlay>();
        loader.loadSlider = Obj("LoadingBar", loading).AddComponent<Slider>();
        loader.loadTime = 0.5f;

        // The main menu: its panels, level icons and settings.
        MainMenuScript menu = Obj("Menu").AddComponent<MainMenuScript>();
        menu.MainMenuPanel = Obj("MainPanel");
        menu.LevelPanel = Obj("LevelPanel", null, false);
        // There are 23 icons, Level1 to Level23, under LevelPanel. Each has an Image, a Button, a
        // LevelIconController holding its number, and a child Lock image. Find can reach one as
        // "Level7" or "LevelPanel/Level7".
        for (int n = 1; n <= 23; n++)
        {
            GameObject icon = Obj("Level" + n, menu.LevelPanel);
            icon.AddComponent<Image>();
            icon.AddComponent<Button>();
            icon.AddComponent<LevelIconController>().level = n;
            Obj("Lock", icon).AddComponent<Image>();
        }
        menu.SettingPanel = Obj("SettingPanel", null, false);
        menu.Music = Obj("MusicSlider", menu.SettingPanel).AddComponent<Slider>();
        // The toggles are children of SettingPanel, and their field names are used as they stand.
        // Clicks reach them through Find by the names given here.
        menu.Tilt_Toggle = Toggle("Tilt", menu.SettingPanel);
        menu.Steering_Toggle = Toggle("Steering", menu.SettingPanel);
        menu.Arrow_Toggle = Toggle("Arrows", menu.SettingPanel);
        menu.Automatic_Toggle = Toggle("Automatic", menu.SettingPanel);
        menu.manual_Toggle = Toggle("Manual", menu.SettingPanel);
        menu.Fasest_Toogle = Toggle("Fastest", menu.SettingPanel);
        menu.Fast_Toogle = Toggle("Fast", menu.SettingPanel);
        menu.Good_Toogle = Toggle("Good", menu.SettingPanel);
        menu.Beautiful_Toogle = Toggle("Beautiful", menu.SettingPanel);
        menu.Fantastic_Toogle = Toggle("Fantastic", menu.SettingPanel);
        menu.MusicMain = Obj("MenuMusic").AddComponent<AudioSource>();
        menu.loadingPanel = loading;

        // The garage menu: vehicles 1 to 3 (1 free), their models, level pages, settings and bonus.
        MenuManager garage = Obj("Garage").AddComponent<MenuManager>();
        garage.mainMenuPanel = Obj("GaragePanel");
        garage.coinText = Label("Coins", garage.mainMenuPanel, "");
        garage.coinButton = Obj("CoinBuy", garage.mainMenuPanel).AddComponent<Button>();
        garage.vehicleButton = Obj("VehicleBuy", garage.mainMenuPanel).AddComponent<Button>();
        garage.weaponsPanel = Obj("Vehicles", null, false);
        garage.GunsParents = Obj("Models");
        garage.guns = new GameObject[3];
        // Only vehicle 1 starts active with its Select image enabled, and only vehicles 2 and 3
        // get a price and a Buy button. The price is v*1000-1000, which gives 1000 for vehicle 2
        // and 2000 for vehicle 3. Each Buy's UnlockWeapons is wired to that vehicle's Select and
        // price objects.
        for (int v = 1; v <= 3; v++)
        {
            // The vehicles are named "1" to "3", and so are the level pages under LevelSelection.
            // Commands should therefore address them as "Vehicles/2" or "LevelSelection/2" rather
            // than "2".
            GameObject vehicle = Obj(v.ToString(), garage.weaponsPanel, v == 1);
            GameObject select = Obj("Select", vehicle);
            select.AddComponent<Image>().enabled = v == 1;
            select.AddComponent<Button>();
            if (v > 1)
            {
                GameObject price = Obj("VehiclePrice", vehicle);
                price.AddComponent<Text>().text = (v * 1000 - 1000).ToString();
                GameObject buy = Obj("Buy", vehicle);
                buy.AddComponent<Image>();
                buy.AddComponent<Button>();
                UnlockWeapons unlock = buy.AddComponent<UnlockWeapons>();
                unlock.select = select;
                unlock.weaponMoney = price;
            }
            // All three models start inactive, and guns is indexed by v-1 so vehicle 1 is guns[0].
            garage.guns[v - 1] = Obj("Truck" + v, garage.GunsParents, false);
        }
        garage.coins = Label("VehicleCoins", garage.weaponsPanel, "");
        garage.levelSelectionPanel = Obj("LevelSelection", null, false);
        // There are three level pages, and only the first starts active.
        garage.lvls = Enumerable.Range(1, 3).Select(p => Obj(p.ToString(), garage.levelSelectionPanel, p == 1)).ToArray();
        garage.settingsPanel = Obj("GarageSettings", null, false);
        // Animator bools start unset and read as false until a script sets them.
        garage.settingsPanel.AddComponent<Animator>();
        garage.Music = Obj("GarageMusicSlider", garage.settingsPanel).AddComponent<Slider>();
        garage.Fasest_Toogle = Toggle("GarageFastest", garage.settingsPanel);
        garage.Fast_Toogle = Toggle("GarageFast", garage.settingsPanel);
        garage.Good_Toogle = Toggle("GarageGood", garage.settingsPanel);
        garage.Beautiful_Toogle = Toggle("GarageBeautiful", garage.settingsPanel);
        garage.Fantastic_Toogle = Toggle("GarageFantastic", garage.settingsPanel);
        garage.MusicMain = Obj("GarageMusic").AddComponent<AudioSource>();
        garage.BonusPanel = Obj("Bonus", null, false);
        garage.BonusPanel.AddComponent<Animator>();
        garage.ResultImage = Obj("ResultImage");
        Label("ResultText", garage.ResultImage, "");
        // Both purchase messages exist from the start but stay hidden until something activates
        // them.
        garage.UnsuffiecentBalance = Label("InsufficientBalance", null, "Insufficient balance", false);
        garage.PurchaseSuccesfully = Label("PurchaseSuccessful", null, "Purchase successful", false);
        garage.LoadingPanel = loading;
        garage.rewardedAdID = "rewarded-video-unit";

        Services();
    }

    static void Track()
    {
        // W3 keeps the default position (0,0,0). The four points therefore form a 100-unit square
        // that the player cars and every AI truck share.
        Transform[] waypoints =
        {
            Obj("W0").transform, Obj("W1").transform, Obj("W2").transform, Obj("W3").transform,
        };
        waypoints[0].position = new Vector3(0, 0, 100);
        waypoints[1].position = new Vector3(100, 0, 100);
        waypoints[2].position = new Vector3(100, 0, 0);

        LevelManager manager = Obj("LevelManager").AddComponent<LevelManager>();
        manager.Vehicles = new GameObject[3];
        for (int v = 1; v <= 3; v++)
        {
            // The three player cars start inactive and are tagged "person". Each gets a PlayerPos
            // on the same waypoint array, so its progress is counted the same way as the trucks'.
            GameObject car = Obj("Car" + v, null, false);
            car.tag = "person";
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<PlayerPos>().waypoints = waypoints;
            manager.Vehicles[v - 1] = car;
        }
        manager.Cameramain = Obj("Camera");
        manager.Cameramain.AddComponent<RCC_Camera>();
        manager.Rain = Obj("Rain", null, false);
        manager.notifyImage = Obj("Briefing");
        manager.nText = Obj("BriefingText", manager.notifyImage);
        manager.nText.AddComponent<Text>();
        manager.notifyImage.AddComponent<TypeWriterEffect>();
        // There is one entry per level, in Laps order. x is 2*laps+1, or 6 when the lap count is
        // 0. For example, level 1 (1 lap) gives 3, level 15 (4 laps) gives 9, and level 19 gives
        // 6.
        manager.timer = Laps.Select(laps => new Vector2(laps == 0 ? 6 : 2 * laps + 1, 0)).ToArray();

        // A single timer box is shared by every level, which receives it through the timerBox
        // field.
        GameObject timerBox = Obj("TimerBox");
        GameObject clock = Obj("Timer", timerBox);
        clock.AddComponent<Text>();
        clock.AddComponent<Timer>();

        manager.Levels = new GameObject[23];
        for (int n = 1; n <= 23; n++)
        {
            // All 23 level roots start inactive. Each holds two AI trucks on the shared waypoints,
            // TruckA at speed 10 and TruckB at speed 5.
            GameObject level = Obj("Level" + n, null, false);
            GameObject[] traffic = { Truck("TruckA", level, waypoints, 10), Truck("TruckB", level, waypoints, 5) };
            // The rules component is the class named "LS" plus the level number, looked up in
            // LevelManager's assembly. That class must exist there for AddComponent to succeed.
            Component rules = level.AddComponent(typeof(LevelManager).Assembly.GetType("LS" + n));
            // Fields are set by name through reflection. The ?. turns a field the class does not
            // declare into a no-op, so each LS class receives only the fields it has. A value of
            // the wrong type makes SetValue throw.
            Action<string, object> set = (field, value) => rules.GetType().GetField(field)?.SetValue(rules, value);
            set("traffic", traffic);
            set("playerTruckPos", Label("Place", level, ""));
            set("currentLapText", Label("Lap", level, "0"));
            set("totalLapText", Label("TotalLaps", level, ""));
            set("totalLapValue", Laps[n - 1]);
            set("timerBox", timerBox);
            manager.Levels[n - 1] = level;
        }

        GameManagerScript game = Obj("GameManager").AddComponent<GameManagerScript>();
        game.notificationPanel = manager.notifyImage;
        game.GameOver = Obj("GameOver", null, false);
        game.LevelComplete = Obj("LevelComplete", null, false);
        game.PausePanel = Obj("Pause", null, false);
        game.music = Obj("Music");
        game.music.AddComponent<AudioSource>();
        // These sprites carry only names. Show prints the name of whichever one the music button's
        // Image holds.
        game.s1 = new Sprite { name = "MusicOn" };
        game.s2 = new Sprite { name = "MusicOff" };
        game.Music_btn = MusicButton();

        DriftScriptForCheckpoint damage = Obj("Damage").AddComponent<DriftScriptForCheckpoint>();
        damage.slider = Obj("DamageSlider", damage.gameObject);
        damage.damageImage = Obj("DamageBar", damage.gameObject).AddComponent<Image>();
        // A new Image starts fully filled, so the damage bar is cleared to show no damage at the
        // start.
        damage.damageImage.fillAmount = 0;
        damage.damage = true;
        damage.checkpointBox = Obj("CheckpointBox");
        damage.checkpointCount = Label("CheckpointCount", damage.checkpointBox, "");
        damage.chkpointval = 4;

        GameObject fence = Obj("Fence");
        // Animation.clip is never assigned here, so Show prints no clip until FenceAnimation sets
        // one.
        fence.AddComponent<Animation>();
        fence.AddComponent<FenceAnimation>().fenceAnimation = new[]
        {
            new AnimationClip { name = "FenceOpen" }, new AnimationClip { name = "FenceClose" },
        };

        Services();
    }

    /// <summary>
    /// Free builds a single spawn point at (20,0,50). It creates its own Ads object but no
    /// leaderboard object.
    /// </summary>
    static void Free()
    {
        GameManagerFree game = Obj("GameManager").AddComponent<GameManagerFree>();
        GameObject start = Obj("Start");
        start.transform.position = new Vector3(20, 0, 50);
        game.Pos = new[] { start.transform };
        game.Vehicles = new GameObject[3];
        for (int v = 1; v <= 3; v++)
        {
            game.Vehicles[v - 1] = Obj("Car" + v, null, false);
            game.Vehicles[v - 1].AddComponent<RCC_CarControllerV3>();
        }
        game.Cameramain = Obj("Camera");
        game.Cameramain.AddComponent<RCC_Camera>();
        game.PausePanel = Obj("Pause", null, false);
        game.music = Obj("Music");
        game.music.AddComponent<AudioSource>();
        game.s1 = new Sprite { name = "MusicOn" };
        game.s2 = new Sprite { name = "MusicOff" };
        game.Music_btn = MusicButton();
        Obj("Ads").AddComponent<GoogleMobileAdsScript>().interstitialAdID = "interstitial-unit";
    }

    /// <summary>The ad and leaderboard singletons that the menu and the levels call.</summary>
    static void Services()
    {
        // Both scenes that call this get one ad object and one leaderboard object, which set their
        // static Instance when woken.
        Obj("Ads").AddComponent<GoogleMobileAdsScript>().interstitialAdID = "interstitial-unit";
        LeaderBoardLanletia board = Obj("LeaderBoard").AddComponent<LeaderBoardLanletia>();
        board.achievementIDs = Enumerable.Range(1, 5).Select(a => "achievement" + a).ToArray();
        board.leaderboardID = "coins";
    }

    static GameObject Truck(string name, GameObject level, Transform[] waypoints, float speed)
    {
        GameObject truck = Obj(name, level);
        RCC_AICarController ai = truck.AddComponent<RCC_AICarController>();
        ai.waypoints = waypoints;
        ai.speed = speed;
        truck.AddComponent<HitTruck>();
        return truck;
    }

    static Button MusicButton()
    {
        GameObject button = Obj("MusicButton");
        // The Image is added before the Button, so Button.image, which looks up the object's
        // Image, finds it.
        button.AddComponent<Image>();
        return button.AddComponent<Button>();
    }

    static Toggle Toggle(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Toggle>();
    }

    static Text Label(string name, GameObject parent, string text, bool active = true)
    {
        Text label = Obj(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        // The object is parented before SetActive, so activeInHierarchy already reflects an
        // inactive parent. Creation order here is the order that Find, Show and the frame loop
        // follow.
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }
}
