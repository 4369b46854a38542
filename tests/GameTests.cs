/*
 * Drives the game's scripts by text commands passed to Game.Do and checks the results through
 * active scene objects, PlayerPrefs, Time.timeScale and what commands write to Console.Error. Each
 * test gets a new class instance, so the constructor wipes the saved preferences and boots the
 * game before every test. All tests share global state: the preferences store, the error stream,
 * the time scale, the loaded scene and Engine's load counter. The assembly attribute runs them one
 * at a time so they do not disturb one another. The Log and Level helpers let tests capture output
 * or jump straight into a level with a chosen car.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the game's scripts as the start's scenes join them, on a first run.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The preferences are deleted before Boot so that boot sees a first run; the defaults test
    /// checks the values boot then stores.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Game.Boot();
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so this is false both for a missing object and
    /// for one that has been switched off.
    /// </summary>
    static bool On(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// Takes the first script of type T that FindObjectsOfType returns, and throws an index error
    /// if there is none. The cast goes through object because the typeof overload returns Object[].
    /// </summary>
    static T Script<T>() => (T)(object)UnityEngine.Object.FindObjectsOfType(typeof(T))[0];

    /// <summary>
    /// Reads an Image's fill as a 0 to 1 fraction; it throws if the object is not active.
    /// </summary>
    static float Fill(string name) => GameObject.Find(name).GetComponent<Image>().fillAmount;

    static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Runs the commands and returns what they wrote to the player log.
    /// </summary>
    static string Log(params string[] commands)
    {
        // The writer is swapped only around the commands, so just their output is returned, and
        // later writes go back to the previous stream.
        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        foreach (string command in commands)
        {
            Game.Do(command);
        }
        Console.SetError(stderr);
        return log.ToString();
    }

    /// <summary>
    /// Opens the level list, then stores the car index before choosing the level, so the level
    /// reads the car when it loads. Level is the number on the button, for example 3 for the third
    /// button.
    /// </summary>
    static GameManager Level(int level = 1, int car = 0)
    {
        Game.Do("selectButton");
        PlayerPrefs.SetInt("PlayerSelected", car);
        Game.Do("LevelSelected " + level);
        return Script<GameManager>();
    }

    [Fact]
    public void MainMenuOpensWithFirstRunDefaults()
    {
        // These are the first-run values written during boot after the wipe in the constructor.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("BackgroundMusic"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundEffects"));
        Assert.Equal(2, PlayerPrefs.GetInt("GameQuality"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCompleted"));
        Assert.True(On("MainMenuCanvas"));
        // Only the main menu is up on a first run; every other panel starts hidden.
        Assert.False(On("SettingsCanvas") || On("ExitCanvas") || On("LevelSelection") || On("GaragePanel") || On("GarageEnvironment"));
    }

    [Fact]
    public void MenuNavigates()
    {
        Game.Do("clickSettings");
        Assert.True(On("SettingsCanvas") && !On("MainMenuCanvas"));
        Game.Do("SettingsBackBtn");
        Assert.True(On("MainMenuCanvas") && !On("SettingsCanvas"));
        Game.Do("garageBtn");
        Assert.True(On("GaragePanel") && !On("GarageEnvironment") && !On("MainMenuCanvas"));
        Game.Do("BikeSelectionBackButton");
        Assert.True(On("MainMenuCanvas") && !On("GaragePanel"));
        Game.Do("playBtn");
        Assert.True(On("GaragePanel") && On("GarageEnvironment"));
        Game.Do("vehicleSelectionBackBtn");
        Assert.True(On("MainMenuCanvas") && !On("GaragePanel"));
        Game.Do("selectButton");
        Game.Do("lvSelectionBackBtn");
        Assert.True(On("MainMenuCanvas") && !On("LevelSelection"));
        Game.Do("clickExit");
        Assert.True(On("ExitCanvas"));
        Game.Do("clickNo");
        // "No" closes the dialog without starting a quit.
        Assert.False(On("ExitCanvas") || Engine.Quitting);
        Game.Do("clickExit");
        Game.Do("clickYes");
        Assert.True(Engine.Quitting);
        // Quitting writes the preferences to PlayerPrefs.txt, including the FirstTime flag.
        Assert.Contains("FirstTime=1", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        // Keeps the distinct log lines that open a web address.
        string[] opened = Log("FbButton", "TwitterButton", "ShareButton", "MoreGamesButton", "RateUsButton", "GameIconButton")
            .Split('\n').Where(line => line.StartsWith("OpenURL http")).Distinct().ToArray();
        // Six distinct lines for six buttons means each button opens a different address; the
        // third one is the share link.
        Assert.Equal(6, opened.Length);
        Assert.EndsWith("sharer.php?u=https://play.google.com/store/apps/details?id=com.example.offroad", opened[2]);
    }

    [Fact]
    public void VolumeIsSavedAndGivenToTheLevelsSounds()
    {
        Game.Do("clickSettings");
        Assert.Equal(0.5f, GameObject.Find("MusicSlider").GetComponent<Slider>().value);
        Assert.Equal(0.5f, GameObject.Find("SoundSlider").GetComponent<Slider>().value);
        // Moving the slider sets the playing music's volume at once and saves it under the
        // CurrentMusicVolumn key.
        Game.Do("MusicSlider = 0.2");
        Assert.Equal(0.2f, GameObject.Find("GameMusic").GetComponent<AudioSource>().volume);
        Assert.Contains("CurrentMusicVolumn=0.2", File.ReadAllText("PlayerPrefs.txt"));
        Game.Do("SoundSlider = 0.3");
        // The effects volume is stored under GameSoundVol, and the level's checkpoint sound picks
        // it up when the level loads.
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("GameSoundVol"));
        Level();
        Assert.Equal(0.3f, GameObject.Find("Checkpoint").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void QualityPresetsAreSavedAndApplied()
    {
        Game.Do("clickSettings");
        // The three buttons map to quality levels 0, 2 and 4, and each level is both saved and
        // applied.
        foreach ((string button, int level) in new[] { ("LOW", 0), ("Medium", 2), ("High", 4) })
        {
            Game.Do(button);
            Assert.Equal(level, PlayerPrefs.GetInt("GameQuality"));
            Assert.Equal(level, QualitySettings.GetQualityLevel());
        }
    }

    [Theory]
    [InlineData("arrowButtonPressed", 1, false, false)]
    [InlineData("steeringButtonPressed", 2, true, false)]
    [InlineData("tiltButtonPressed", 3, false, true)]
    public void ControlSchemeReachesTheCar(string button, int setting, bool wheel, bool tilt)
    {
        Game.Do("clickSettings");
        Game.Do(button);
        // The Setting value is 1 for arrows, 2 for the wheel and 3 for tilt; the car flags follow
        // from it after the level loads.
        Assert.Equal(setting, PlayerPrefs.GetInt("Setting"));
        Level();
        RCCCarControllerV2 car = GameObject.FindWithTag("Player").GetComponent<RCCCarControllerV2>();
        Assert.Equal((wheel, tilt), (car.steeringWheelControl, car.useAccelerometerForSteer));
    }

    [Fact]
    public void GarageBrowsesTheCars()
    {
        Game.Do("playBtn");
        Game.Do("nextButton");
        // The second car is not owned on a first run, so Buy shows instead of Select, and the
        // Previous button appears.
        Assert.True(On("Car2") && On("Car2Detail") && !On("Car1") && !On("Car1Detail") && On("Previous"));
        Assert.True(On("Buy") && !On("Select"));
        Assert.Equal("500", Shown("Price"));
        Game.Do("nextButton");
        // On the last car the Next button hides.
        Assert.True(On("Car3") && !On("Car2") && !On("Next"));
        Assert.Equal("1500", Shown("Price"));
        Game.Do("previousButton");
        Assert.True(On("Car2") && !On("Car3") && On("Next"));
        Game.Do("previousButton");
        Assert.True(On("Car1") && On("Car1Detail") && !On("Previous"));
        // The first car is owned from the start, so it shows Select and no price tag.
        Assert.True(On("Select") && !On("Buy") && !On("PriceTag"));
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWhenCoinsSuffice()
    {
        Game.Do("playBtn");
        Game.Do("nextButton");
        Game.Do("nextButton");
        // With no coins, buying the 1500 car changes nothing.
        Game.Do("buyButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Car2"));
        Assert.True(On("Buy"));
        PlayerPrefs.SetInt("TotalMoney", 600);
        Game.Do("previousButton");
        Game.Do("buyButton");
        // With 600 coins the second car, priced 500, is bought: its entry is stored as 3 under the
        // key Car1, and 600 - 500 leaves 100 coins on screen.
        Assert.Equal(3, PlayerPrefs.GetInt("Car1"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal("100", Shown("Coins"));
        Assert.True(On("Select") && !On("Buy"));
    }

    [Fact]
    public void SelectingStoresTheCarOnShowAndOpensTheLevelList()
    {
        Game.Do("playBtn");
        Game.Do("nextButton");
        Game.Do("selectButton");
        // The stored index counts from zero, so the second car on show is stored as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerSelected"));
        Assert.True(On("LevelSelection") && !On("GaragePanel"));
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(18, 17)]
    public void LevelListUnlocksTheCompletedLevels(int levelCompleted, int unlocked)
    {
        // With 1 completed, only the first button is usable. With 18, the count stays at 17, so no
        // more than 17 buttons unlock.
        PlayerPrefs.SetInt("LevelCompleted", levelCompleted);
        Game.Do("selectButton");
        Assert.Equal(unlocked, Script<LevelSelectionListener>().levelButtons.Count(button => button.interactable));
        Assert.True(GameObject.Find("Level" + unlocked).GetComponent<Button>().interactable);
    }

    [Fact]
    public void LevelButtonLoadsTheLevel()
    {
        Game.Do("selectButton");
        Script<LevelSelectionListener>().LevelSelected(3);
        // The stored level is the button number minus one: button 3 is stored as 2.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSelected"));
        Assert.True(On("LoadingPanel"));
        Assert.Contains("interstitial shown", Log("wait 0.05"));
        Assert.Equal("Grass", Engine.SceneName);
    }

    [Fact]
    public void LevelStartsWithTheSelectedLevelAndCar()
    {
        PlayerPrefs.SetInt("PlayerSelected", 1);
        PlayerPrefs.SetInt("LevelSelected", 2);
        Engine.Load("Grass");
        GameObject car = GameObject.FindWithTag("Player");
        // Set to AWD before the level's start runs, so the later check shows that the start resets
        // the drive to RWD.
        car.GetComponent<RCCCarControllerV2>()._wheelTypeChoise = RCCCarControllerV2.WheelType.AWD;
        Game.Do("wait 0.05");
        Assert.Equal("Car2", car.name);
        Assert.True(On("Level3") && On("Map3") && !On("Level1") && !On("Car1"));
        // Level 3 places the car at x 200 with a 20 degree yaw, fills its health and starts its
        // clock at 01:19.
        Assert.Equal((200f, 20f), (car.transform.position.x, car.transform.eulerAngles.y));
        Assert.Equal(1f, Fill("Health"));
        Assert.Equal("01:19", Shown("Timer"));
        Assert.Equal(RCCCarControllerV2.WheelType.RWD, car.GetComponent<RCCCarControllerV2>()._wheelTypeChoise);
        // The arrow's yaw is atan2(200, 400), about 26.57 degrees.
        Assert.Equal(Math.Atan2(200, 400) * Mathf.Rad2Deg, GameObject.Find("FinishArrow").transform.eulerAngles.y, 0.01);
    }

    [Fact]
    public void TransmissionSliderSwitchesTheDrive()
    {
        Level();
        RCCCarControllerV2 car = GameObject.FindWithTag("Player").GetComponent<RCCCarControllerV2>();
        // Slider value 1 selects AWD and 0 selects RWD.
        Game.Do("Transmission = 1");
        Assert.Equal(RCCCarControllerV2.WheelType.AWD, car._wheelTypeChoise);
        Game.Do("Transmission = 0");
        Assert.Equal(RCCCarControllerV2.WheelType.RWD, car._wheelTypeChoise);
    }

    [Fact]
    public void TimeUpOffersReviveThenEndsTheGame()
    {
        GameManager game = Level();
        // 62.5 s minus 1 s leaves 61.5 s, which shows as 01:01 with the fraction dropped.
        game.localLvTime = 62.5f;
        Game.Do("wait 1");
        Assert.Equal("01:01", Shown("Timer"));
        // 2.5 s minus 2 s leaves 0.5 s; with these numbers the clock reads 00:00 and the revive
        // dialog is up.
        game.localLvTime = 2.5f;
        Game.Do("wait 2");
        Assert.Equal("00:00", Shown("Timer"));
        Assert.True(On("ReviveDialog"));
        Game.Do("wait 2");
        // Two seconds into the revive offer, its timer fill is roughly half.
        Assert.InRange(Fill("ReviveTimer"), 0.4f, 0.6f);
        string log = Log("wait 4");
        // When the offer runs out, the game-over panel replaces the gameplay, time stops and an
        // interstitial is shown.
        Assert.True(On("GameOverPanel") && !On("ReviveDialog") && !On("GameplayCanvas"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("interstitial shown", log);
        Assert.DoesNotContain("here", Log("wait 1").Split('\n'));
    }

    [Theory]
    [InlineData(0, 0.3f)]
    [InlineData(1, 0.2f)]
    [InlineData(2, 0.1f)]
    public void HitsDrainTheCarsHealth(int car, float amount)
    {
        // Each hit takes 0.3, 0.2 or 0.1 of health for cars 0, 1 and 2.
        Level(1, car);
        Game.Do("VehicleDamageUpdate");
        Assert.Equal(1 - amount, Fill("Health"), 4);
        Assert.True(On("RefillHealth"));
        // Twelve hits in all empty even car 2's bar: 1 - 12 × 0.1 is below zero, and a fill amount
        // cannot drop below 0.
        for (int hit = 0; hit < 11; hit++)
        {
            Game.Do("VehicleDamageUpdate");
        }
        Assert.True(On("ReviveDialog") && !On("GameplayCanvas") && !On("MapCamera"));
        Assert.Equal(0f, Script<GameManager>().damageDisplay.fillAmount);
    }

    [Theory]
    [InlineData(0.76f, 750)]
    [InlineData(0.74f, 500)]
    [InlineData(0.49f, 250)]
    [InlineData(0.24f, 100)]
    public void FinishPaysTheHealthBandsReward(float health, int reward)
    {
        // The reward bands are: over 0.75 gives 750, over 0.5 gives 500, over 0.25 gives 250, and
        // anything lower gives 100, as the 0.74, 0.49 and 0.24 cases show.
        Level().damageDisplay.fillAmount = health;
        Game.Do("enter Finish");
        Assert.Equal(reward, PlayerPrefs.GetInt("TotalMoney"));
        // Finishing level 1, which is stored as 0, advances the stored level to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelSelected"));
        string log = Log("wait 1");
        Assert.True(On("CompletePanel") && !On("GameplayCanvas"));
        Assert.Equal(reward.ToString(), Shown("Reward"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("interstitial shown", log);
    }

    [Theory]
    [InlineData(1, 1, 2)]
    [InlineData(3, 1, 3)]
    [InlineData(17, 17, 18)]
    public void FinishUnlocksOnlyPastTheHighestLevel(int levelCompleted, int level, int unlockedAfter)
    {
        // LevelCompleted goes up only when the level finished is the highest one reached:
        // finishing level 1 with 3 completed leaves it at 3.
        PlayerPrefs.SetInt("LevelCompleted", levelCompleted);
        Level(level);
        Game.Do("enter Finish");
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("LevelCompleted"));
        // Below level 17, finishing reloads the level scene; after level 17 it returns to the main
        // menu.
        Assert.Equal(level < 17 ? "Grass" : "MainMenu", Engine.SceneName);
    }

    [Fact]
    public void PauseResumeAndSceneButtons()
    {
        Level();
        // Pausing shows an interstitial, hides the gameplay and stops time; resuming restores
        // both.
        Assert.Contains("interstitial shown", Log("PauseBtnPressed"));
        Assert.True(On("PausePanel") && !On("GameplayCanvas"));
        Assert.Equal(0f, Time.timeScale);
        Game.Do("ResumeBtnPressed");
        Assert.True(On("GameplayCanvas") && !On("PausePanel"));
        Assert.Equal(1f, Time.timeScale);
        foreach (string button in new[] { "RestartBtnPressed", "NextBtnPressed" })
        {
            // Engine.Loads counts scene loads, so each button must reload the scene exactly once.
            int loads = Engine.Loads;
            Game.Do(button);
            Assert.Equal(("Grass", loads + 1), (Engine.SceneName, Engine.Loads));
        }
        string log = Log("MainMenuBtnPressed");
        Assert.Contains("interstitial shown", log);
        Assert.Contains("banner shown", log);
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void AdsGiveTheirRewardsOnlyOnceReady()
    {
        // This rewarded ad on the menu grants 500 coins.
        Game.Do("MoreMovesAd");
        Assert.Equal(500, PlayerPrefs.GetInt("TotalMoney"));
        GameManager game = Level();
        Game.Do("VehicleDamageUpdate");
        // Once an ad is ready, ShowAd refills health after a hit and hides the refill button.
        Game.Do("ShowAd");
        Assert.Equal(1f, Fill("Health"));
        Assert.False(On("RefillHealth"));
        // Running the clock out opens the revive dialog; the lives ad then resumes play with about
        // 60 s, a little less after the next tick.
        game.localLvTime = 0;
        Game.Do("wait 0.05");
        Game.Do("MoreLivesAd");
        Assert.True(On("GameplayCanvas") && On("MapCamera") && !On("ReviveDialog") && !On("GameOverPanel"));
        Assert.InRange(game.localLvTime, 59, 60);
        // With ads marked uninitialized, ShowAd gives nothing, so car 0 keeps its 0.7 health after
        // a 0.3 hit.
        Advertisement.isInitialized = false;
        Game.Do("VehicleDamageUpdate");
        Game.Do("ShowAd");
        Assert.Equal(0.7f, Fill("Health"), 4);
    }

    [Fact]
    public void MudSplashesUntilAnyTriggerIsLeft()
    {
        Level();
        Game.Do("enter Mud");
        Assert.True(On("DirtSplashLeft") && On("DirtSplashRight"));
        // Leaving any trigger, here the checkpoint, clears the mud splashes.
        Game.Do("exit Checkpoint");
        Assert.False(On("DirtSplashLeft") || On("DirtSplashRight"));
    }

    [Fact]
    public void CheckpointSoundsOnceThenSwitchesOff()
    {
        Level();
        string log = Log("enter Checkpoint", "enter Checkpoint");
        // A second entry into the checkpoint plays no second sound; the object switches off within
        // 0.35 s.
        Assert.Single(log.Split('\n'), line => line == "Checkpoint: sound plays");
        Assert.True(On("Checkpoint"));
        Game.Do("wait 0.35");
        Assert.False(On("Checkpoint"));
    }

    [Fact]
    public void RespawnZoneHidesOnlyThePlayer()
    {
        Level();
        // A trigger entry by a collider that is not the player leaves the car in place.
        Engine.Send(Script<RespawnController>(), "OnTriggerEnter", GameObject.Find("Mud").GetComponent<Collider>());
        Assert.True(On("Car1"));
        Game.Do("enter Respawn");
        Assert.False(On("Car1"));
    }

    [Fact]
    public void MapCameraFollowsTheSelectedCar()
    {
        Level(1, 2);
        Transform car = GameObject.Find("Car3").transform;
        car.position = new Vector3(5, 3, 7);
        car.eulerAngles = new Vector3(0, 90, 0);
        Game.Do("wait 0.05");
        Transform map = GameObject.Find("MapCamera").transform;
        // The map camera copies the car's x, z and yaw and sits at height 80.
        Assert.Equal((5f, 80f, 7f, 90f), (map.position.x, map.position.y, map.position.z, map.eulerAngles.y));
    }

    [Fact]
    public void ChaseCameraSettlesBehindTheTarget()
    {
        Level(2);
        // After 5 s the camera has settled 10 units behind and 5 above a target at (100, 1, 0)
        // with a 10 degree yaw.
        Game.Do("wait 5");
        Transform chase = GameObject.Find("MainCamera").transform;
        float yaw = 10 * Mathf.Deg2Rad;
        Assert.Equal(100 - 10 * Math.Sin(yaw), chase.position.x, 0.01);
        Assert.Equal(1 + 5, chase.position.y, 0.01);
        Assert.Equal(-10 * Math.Cos(yaw), chase.position.z, 0.01);
        Assert.Equal(10, chase.eulerAngles.y, 0.01);
        // The camera's pitch is atan2(5, 10), about 26.57 degrees, which is where it looks down at
        // the target.
        Assert.Equal(Math.Atan2(5, 10) * Mathf.Rad2Deg, chase.eulerAngles.x, 0.01);
        // With no target, the camera no longer moves.
        Scenes.Serialize(chase.GetComponent<SmoothFollow>(), "target", null);
        chase.position = new Vector3(1, 2, 3);
        Game.Do("wait 1");
        Assert.Equal((1f, 2f, 3f), (chase.position.x, chase.position.y, chase.position.z));
    }

    [Fact]
    public void TimedActivatorRunsEachEntryAfterItsDelay()
    {
        // The arguments are name, parent and active; the timer object stays inactive until its
        // entries are set.
        GameObject hidden = Scenes.Make("Hidden", null, false), shown = Scenes.Make("Shown"), doomed = Scenes.Make("Doomed");
        GameObject timer = Scenes.Make("Timer", null, false);
        TimedObjectActivator.Entry[] entries = new[]
        {
            new TimedObjectActivator.Entry { target = hidden, action = TimedObjectActivator.Action.Activate, delay = 1 },
            new TimedObjectActivator.Entry { target = shown, action = TimedObjectActivator.Action.Deactivate, delay = 2 },
            new TimedObjectActivator.Entry { target = doomed, action = TimedObjectActivator.Action.Destroy, delay = 3 },
            new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.ReloadLevel, delay = 4 }
        };
        timer.AddComponent<TimedObjectActivator>().entries.entries = entries;
        timer.SetActive(true);
        // With the time scale at 0, no delay elapses, so after 5 s nothing has run yet.
        Time.timeScale = 0;
        Game.Do("wait 5");
        // A destroyed Unity object tests as false, which is what the doomed checks rely on.
        Assert.True(!hidden.activeSelf && shown.activeSelf && doomed);
        Time.timeScale = 1;
        Game.Do("wait 1");
        Assert.True(hidden.activeSelf && shown.activeSelf);
        Game.Do("wait 1");
        Assert.True(!shown.activeSelf && doomed);
        Game.Do("wait 1");
        Assert.False(doomed);
        int loads = Engine.Loads;
        Game.Do("wait 1");
        // ReloadLevel reloads the current scene, which is the main menu here.
        Assert.Equal(("MainMenu", loads + 1), (Engine.SceneName, Engine.Loads));
    }

    [Fact]
    public void TimedDestructorRemovesTheObjectAndKeepsDetachedChildren()
    {
        Level();
        GameObject smoke = Scenes.Make("Smoke", null, false);
        Scenes.Make("Spark", smoke);
        TimedObjectDestructor destructor = smoke.AddComponent<TimedObjectDestructor>();
        // Detaching children keeps Spark in the scene after its parent goes.
        Scenes.Serialize(destructor, "m_DetachChildren", true);
        smoke.SetActive(true);
        Game.Do("wait 2.9");
        // At 2.9 s the level's StartSmoke and Sparks are still there while Smoke is already gone;
        // by 3 s both level objects are gone.
        Assert.True(On("StartSmoke") && On("Sparks") && !On("Smoke") && On("Spark"));
        Game.Do("wait 0.1");
        Assert.False(On("StartSmoke") || On("Sparks"));
    }
}
