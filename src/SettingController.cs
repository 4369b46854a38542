/*
 * Backs the settings screen. Awake looks up the scene's music source, and Start seeds volumes on
 * the first run and syncs both sliders to the stored values. The slider callbacks save the
 * volumes, and the quality buttons set and store the quality level. The control buttons store the
 * chosen scheme under "Setting".
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingController : MonoBehaviour {

    private GameObject mainMenuMusic;
    private AudioSource mmASource;
    private static float adjustedMusicVolumn;

    public Slider gmSlider;

    private AudioSource gSSound;

    public Slider slider;

    private void Awake()
    {
        // Needs an active object named "GameMusic"; if there is none, Find returns null and the
        // GetComponent call throws.
        mainMenuMusic = GameObject.Find("GameMusic");
        mmASource = GameObject.Find("GameMusic").GetComponent<AudioSource>();

    }
    void Start () {
        // A missing key reads as 0, so the 0.5 defaults are written only once.
        if (PlayerPrefs.GetInt("FirstTimeSoundSetting") == 0 )
        {
            PlayerPrefs.SetFloat("CurrentMusicVolumn", 0.5f);
            PlayerPrefs.SetFloat("GameSoundVol", 0.5f);
            PlayerPrefs.SetInt("FirstTimeSoundSetting", 1);
        }

        mmASource.volume = PlayerPrefs.GetFloat("CurrentMusicVolumn");
        gmSlider.value = mmASource.volume;

        slider.value = PlayerPrefs.GetFloat("GameSoundVol");
   

    }

    public void AdjustGameMusic(float mV)
    {
        mmASource.volume = mV;
        PlayerPrefs.SetFloat("CurrentMusicVolumn", mmASource.volume);
        PlayerPrefs.Save();
     
    }

    public void adjustGameSoundSlider(float sV)
    {
        PlayerPrefs.SetFloat("GameSoundVol", sV);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The quality indices used are 0, 2 and 4. MenuController reads back the same "GameQuality"
    /// key when it starts.
    /// </summary>
    public void LOW()
    {
        PlayerPrefs.SetInt("GameQuality", 0);
        QualitySettings.SetQualityLevel(0);
    }

    public void Medium()
    {
        PlayerPrefs.SetInt("GameQuality", 2);
        QualitySettings.SetQualityLevel(2);
    }
    public void High()
    {
        PlayerPrefs.SetInt("GameQuality", 4);
        QualitySettings.SetQualityLevel(4);
    }

    /// <summary>
    /// Values stored under "Setting": 1 for arrows, 2 for steering wheel, 3 for tilt.
    /// </summary>
    public void arrowButtonPressed()
    {
        PlayerPrefs.SetInt("Setting", 1);
    }

   public void steeringButtonPressed()
    {
        PlayerPrefs.SetInt("Setting", 2);
    }

    public void tiltButtonPressed()
    {
        PlayerPrefs.SetInt("Setting", 3);
    }
}
