/*
 * Runs the main menu scene. Start resets some stored flags, seeds default settings on the first
 * launch and applies the stored quality level. The button handlers switch which canvas or panel is
 * active, quit the application or open external pages. Settings are shared with other scripts
 * through PlayerPrefs keys such as "GameQuality".
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuController : MonoBehaviour {

    public GameObject MainMenuCanvas;
    public GameObject SettingsCanvas;
    public GameObject ExitCanvas;
    public GameObject LevelSelection;
    public GameObject GaragePanel;
    public GameObject GarageEnvironment;
    public Slider SoundEffectsSlider;
    public Slider BackgroundMusicSlider;
    public string bundleID;

    public static bool FirstTime =  true;
    private int levelCounter;

	void Start () {
        // "Banner" is reset to 0 and "Car" to 1 on every menu start, whatever was stored before.
        PlayerPrefs.SetInt("Banner", 0);
        MainMenuCanvas.SetActive(true);
        SettingsCanvas.SetActive(false);
        ExitCanvas.SetActive(false);
        LevelSelection.SetActive(false);
        GaragePanel.SetActive(false);
        PlayerPrefs.SetInt("Car", 1);

        // GetInt returns 0 for a missing key, so this branch runs only until "FirstTime" has been
        // written. It seeds both volumes at 0.5, quality index 2 and LevelCompleted 1.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            PlayerPrefs.SetFloat("BackgroundMusic", 0.5f);
            PlayerPrefs.SetFloat("SoundEffects", 0.5f);
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetInt("GameQuality", 2);
            PlayerPrefs.SetInt("LevelCompleted", 1);
        }
        // On the first launch this applies index 2, written just above.
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("GameQuality"));
        // Time.timeScale is global and survives scene loads, so it is set back to 1 here so the
        // menu runs at normal speed.
        Time.timeScale = 1;
    }
	
	void Update () {

        


    }

    /// <summary>
    /// Shows only the settings canvas; GaragePanel keeps whatever state it had.
    /// </summary>
    public void clickSettings()
    {
        MainMenuCanvas.SetActive(false);
        SettingsCanvas.SetActive(true);
        ExitCanvas.SetActive(false);
        LevelSelection.SetActive(false);
    }

    public void SettingsBackBtn()
    {
        MainMenuCanvas.SetActive(true);
        SettingsCanvas.SetActive(false);
        ExitCanvas.SetActive(false);
        LevelSelection.SetActive(false);
    }
    /// <summary>
    /// The exit prompt is laid over the main menu without hiding it, so clickNo only has to hide
    /// the prompt again.
    /// </summary>
    public void clickExit()
    {
        ExitCanvas.SetActive(true);
    }

    public void clickYes()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();    
    }

    public void clickNo()
    {
        ExitCanvas.SetActive(false);
    }

    public void WatchVideoToEarn()
    {
    }

    /// <summary>
    /// Unlike garageBtn, this also activates the 3D garage environment.
    /// </summary>
    public void playBtn()
    {
        MainMenuCanvas.SetActive(false);
        GaragePanel.SetActive(true);
        GarageEnvironment.SetActive(true);
    }
    public void garageBtn()
    {
        MainMenuCanvas.SetActive(false);
        GaragePanel.SetActive(true);
    }

    public void lvSelectionBackBtn()
    {
        LevelSelection.SetActive(false);
        MainMenuCanvas.SetActive(true);
    }

    /// <summary>
    /// Does the same three toggles as BikeSelectionBackButton.
    /// </summary>
    public void vehicleSelectionBackBtn()
    {
        GaragePanel.SetActive(false);
        MainMenuCanvas.SetActive(true);
        GarageEnvironment.SetActive(false);
    }

    public void BikeSelectionBackButton()
    {
        MainMenuCanvas.SetActive(true);
        GaragePanel.SetActive(false);
        GarageEnvironment.SetActive(false);
    }

    public void FbButton()
    {
        Application.OpenURL("https://www.facebook.com/Obrivel");
    }

    public void TwitterButton()
    {
        Application.OpenURL("https://twitter.com/");
    }


    public void ShareButton()
    {
        // bundleID comes from the inspector and is appended to the share address, so it must hold
        // the store package id.
        Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=" + bundleID);
    }
    public void MoreGamesButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Ralviren+Entertainment");
    }

    public void RateUsButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorretra.offroad4x4deserthilldriver2018&hl=en");
    }
    public void GameIconButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorretra.impossiblebikestunt.rider");
    }

}
