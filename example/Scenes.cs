using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The two scenes as their scene files would hold them: objects, parents, tags, the game's scripts
/// and the fields the inspector sets. No game logic lives here.
/// </summary>
public static class Scenes
{
    public const int LevelCount = 17;

    public static void MainMenu()
    {
        Make("GameMusic").AddComponent<AudioSource>();
        MenuController menu = Make("MenuController").AddComponent<MenuController>();
        GameObject main = Make("MainMenuCanvas");
        Buttons(main, "Play", "Garage", "Settings", "Exit", "Facebook", "Twitter", "Share", "MoreGames", "RateUs", "GameIcon");

        GameObject settingsCanvas = Make("SettingsCanvas");
        SettingController settings = settingsCanvas.AddComponent<SettingController>();
        settings.gmSlider = Make("MusicSlider", settingsCanvas).AddComponent<Slider>();
        settings.gmSlider.onValueChanged = settings.AdjustGameMusic;
        settings.slider = Make("SoundSlider", settingsCanvas).AddComponent<Slider>();
        settings.slider.onValueChanged = settings.adjustGameSoundSlider;
        Buttons(settingsCanvas, "LOW", "Medium", "High", "Arrows", "Steering", "Tilt", "Back");

        GameObject exit = Make("ExitCanvas");
        Make("AreYouSure", exit).AddComponent<Text>().text = "Exit the game?";
        Buttons(exit, "Yes", "No");

        GameObject levelSelection = Make("LevelSelection");
        LevelSelectionListener levelList = levelSelection.AddComponent<LevelSelectionListener>();
        levelList.levelButtons = new Button[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            levelList.levelButtons[i] = Make("Level" + (i + 1), levelSelection).AddComponent<Button>();
            levelList.levelButtons[i].interactable = false;
        }
        levelList.loadingPanel = Make("LoadingPanel", levelSelection);
        Buttons(levelSelection, "Back");

        GameObject garage = Make("GaragePanel");
        GameObject environment = Make("GarageEnvironment", null, false);
        VehicleSelection vehicles = Make("VehicleController").AddComponent<VehicleSelection>();
        vehicles.players = new GameObject[3];
        vehicles.bikeDetail = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            vehicles.players[i] = Make("Car" + (i + 1), environment, i == 0);
            vehicles.bikeDetail[i] = Make("Car" + (i + 1) + "Detail", garage, i == 0);
        }
        vehicles.playerPrices = new[] { 0, 500, 1500 };
        vehicles.displayCoins = Label("Coins", garage, "0");
        vehicles.previous = Make("Previous", garage).AddComponent<Button>().gameObject;
        vehicles.next = Make("Next", garage).AddComponent<Button>().gameObject;
        vehicles.selectButtons = Make("Select", garage).AddComponent<Button>().gameObject;
        vehicles.buyButtons = Make("Buy", garage, false).AddComponent<Button>().gameObject;
        vehicles.displayPriceTag = Make("PriceTag", garage, false);
        vehicles.displayPrice = Label("Price", vehicles.displayPriceTag, "");
        Buttons(garage, "Back", "MoreCoinsAd");
        vehicles.playerSelectionEnvironment = environment;
        vehicles.levelSelectPanel = levelSelection;
        vehicles.garagePanel = garage;

        menu.MainMenuCanvas = main;
        menu.SettingsCanvas = settingsCanvas;
        menu.ExitCanvas = exit;
        menu.LevelSelection = levelSelection;
        menu.GaragePanel = garage;
        menu.GarageEnvironment = environment;
        menu.SoundEffectsSlider = settings.slider;
        menu.BackgroundMusicSlider = settings.gmSlider;
        menu.bundleID = "com.example.offroad";

        Make("UnityAds").AddComponent<UnityAdsForAdvertisment>();
        Make("TestScript").AddComponent<TestScript>().ads = Make("GoogleMobileAds").AddComponent<GoogleMobileAdsDemoScript>();
    }

    public static void Grass()
    {
        GameManager game = Make("LevelManager").AddComponent<GameManager>();
        game.cars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject car = game.cars[i] = Make("Car" + (i + 1), null, false, "Player");
            car.AddComponent<RCCCarControllerV2>();
            car.AddComponent<Collider>();
            MyCarControl control = car.AddComponent<MyCarControl>();
            control.player = car;
            control.gM = game;
            control.dirtSplash = new[] { Make("DirtSplashLeft", car, false), Make("DirtSplashRight", car, false) };
        }

        game.levels = new GameObject[LevelCount];
        game.maps = new GameObject[LevelCount];
        game.carInitPosition = new Transform[LevelCount];
        game.timePerLevel = new int[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            game.levels[i] = Make("Level" + (i + 1), null, false);
            Make("Finish", game.levels[i], true, "Finish").AddComponent<Collider>().transform.position = new Vector3(i * 100, 0, 400);
            game.maps[i] = Make("Map" + (i + 1), null, false);
            game.carInitPosition[i] = Make("StartPosition", game.levels[i]).transform;
            game.carInitPosition[i].position = new Vector3(i * 100, 1, 0);
            game.carInitPosition[i].eulerAngles = new Vector3(0, i * 10, 0);
            game.timePerLevel[i] = 60 + i * 10;
        }

        GameObject canvas = game.gamePlaycanvas = Make("GameplayCanvas");
        game.timerText = Label("Timer", canvas, "");
        game.damageDisplay = Make("Health", canvas).AddComponent<Image>();
        game.refillHealthBtn = Make("RefillHealth", canvas).AddComponent<Button>().gameObject;
        game.transmission = Make("Transmission", canvas).AddComponent<Slider>();
        game.transmission.onValueChanged = value => game.ChangeTransmission();
        game.mapCamera = Make("MapCamera", canvas);
        game.mapCamera.transform.position = new Vector3(0, 80, 0);
        game.mapCamera.AddComponent<Follow>().car = game.cars;
        GameObject hint = Label("Hint", canvas, "Reach the finish before the time runs out").gameObject;
        Buttons(canvas, "Pause");

        game.gamePausePanel = Make("PausePanel");
        Buttons(game.gamePausePanel, "Resume", "Restart", "MainMenu");
        game.gameCompletePanel = Make("CompletePanel");
        game.reward = Label("Reward", game.gameCompletePanel, "");
        Buttons(game.gameCompletePanel, "Next", "MainMenu");
        game.gameOverPanel = Make("GameOverPanel");
        Buttons(game.gameOverPanel, "Restart", "MainMenu");
        game.gameReviveDialog = Make("ReviveDialog", null, false);
        game.reviveTimeRemain = Make("ReviveTimer", game.gameReviveDialog).AddComponent<Image>();
        Buttons(game.gameReviveDialog, "MoreLives");
        game.waitTime = 5;

        Make("Mud", null, true, "Mud").AddComponent<Collider>();
        GameObject checkpoint = Make("Checkpoint");
        checkpoint.AddComponent<CPController>();
        checkpoint.AddComponent<AudioSource>();
        checkpoint.AddComponent<Collider>();
        GameObject respawn = Make("Respawn");
        respawn.AddComponent<Collider>();
        RespawnController respawner = respawn.AddComponent<RespawnController>();
        respawner.car = game.cars[0];
        respawner.gameOver = game.gameOverPanel;

        SmoothFollow chase = Make("MainCamera").AddComponent<SmoothFollow>();
        Serialize(chase, "target", game.cars[0].transform);
        Serialize(chase, "rotationDamping", 3f);
        Serialize(chase, "heightDamping", 2f);
        Make("FinishArrow").AddComponent<LookAtTarget>();
        TimedObjectActivator activator = Make("HintTimer").AddComponent<TimedObjectActivator>();
        activator.entries.entries = new[] { new TimedObjectActivator.Entry { target = hint, action = TimedObjectActivator.Action.Deactivate, delay = 5 } };
        GameObject smoke = Make("StartSmoke");
        Make("Sparks", smoke);
        Serialize(smoke.AddComponent<TimedObjectDestructor>(), "m_TimeOut", 3f);

        Make("UnityAds").AddComponent<UnityAdsForAdvertisment>();
        game.ads = Make("GoogleMobileAds").AddComponent<GoogleMobileAdsDemoScript>();
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Sets a private [SerializeField] field as the inspector would.
    /// </summary>
    public static void Serialize(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Buttons(GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            Make(name, parent).AddComponent<Button>();
        }
    }
}
