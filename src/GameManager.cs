/*
 * Runs a single level. Awake reads LevelSelected and PlayerSelected from PlayerPrefs to activate
 * the matching level, map and car, place the car, and pick a damage step and a time limit. Update
 * counts localLvTime down into timerText. When less than a second is left, or VehicleDamageUpdate
 * empties the health bar, the revive dialog opens; its fill drains over waitTime seconds and then
 * GameOverWindow is invoked. SaveMeVideo restores health, time and the HUD. UpdateParkingComplete
 * advances saved progress, pays money according to remaining health and shows the complete window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{
    public GameObject[] cars;
    public GameObject[] levels;
    public GameObject[] maps;
    public Transform[] carInitPosition;
    public int[] timePerLevel;
    public GameObject gamePausePanel;
    public GameObject gameCompletePanel;
    public GameObject gameOverPanel;
    public GameObject gamePlaycanvas;
    public GameObject gameReviveDialog;
    public GameObject refillHealthBtn;
	public GameObject mapCamera;
    private GameObject carSelected;
    public Text reward;
    public Text timerText;
    public Image reviveTimeRemain;
    public Image damageDisplay;
    private AudioSource[] gameASource;
    /// <summary>
    /// Fraction of the health bar removed per hit, chosen from the car index. Car 0 uses 0.3, so
    /// health goes 0.7, 0.4, 0.1 and reaches zero on the fourth hit.
    /// </summary>
    private static float damageCounter;
    public float waitTime;
    public float localLvTime;
    /// <summary>
    /// The full limit for this level. localLvTime starts from it in Start and is reset to it by
    /// SaveMeVideo.
    /// </summary>
    private float currentLevelTime;
    private float minutes;
    private float GameStartTime;
    private float seconds;
    public Slider transmission;
    public bool isRevive;
    /// <summary>
    /// Set by SaveMeVideo. While it is true, Update keeps timeScale at 1 until waitToFalseTest
    /// clears it two seconds later.
    /// </summary>
    private bool test;
    private bool isWatched;
    private bool Once;
    private bool isGameComplete;
    private bool isTimeUp;
    /// <summary>
    /// While true, Update neither counts the timer down nor shows the refill button.
    /// </summary>
    private bool pauseAtStart;
    private bool isGameOver;

    RCCCarCamera rCCCarCam;
	public GoogleMobileAdsDemoScript ads;
	private static int levelCounter =0;

    void Awake()
    {
        // LevelSelected indexes levels, maps, carInitPosition and timePerLevel in parallel, so
        // these arrays must line up entry for entry.
        levels[PlayerPrefs.GetInt("LevelSelected")].SetActive(true);
		levelCounter = PlayerPrefs.GetInt("LevelSelected"); //Assign levelcounter

        // The car is activated and moved to the level's start pose here, before Start configures
        // its RCCCarControllerV2.
        cars[PlayerPrefs.GetInt("PlayerSelected")].SetActive(true); 
        maps[PlayerPrefs.GetInt("LevelSelected")].SetActive(true); // Set Map Controller
        cars[PlayerPrefs.GetInt("PlayerSelected")].transform.position = carInitPosition[PlayerPrefs.GetInt("LevelSelected")].position;   
        cars[PlayerPrefs.GetInt("PlayerSelected")].transform.rotation = carInitPosition[PlayerPrefs.GetInt("LevelSelected")].rotation;
        carSelected = cars[PlayerPrefs.GetInt("PlayerSelected")];
        if (PlayerPrefs.GetInt("PlayerSelected") == 0)
        {
            damageCounter = 0.3f;
        }
        else if (PlayerPrefs.GetInt("PlayerSelected") == 1)
        {
            damageCounter = 0.2f;
        }
        else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
        {
            damageCounter = 0.1f;
        }


        currentLevelTime = timePerLevel[levelCounter];

    }

    // Use this for initialization
    void Start()
    {
        damageDisplay.fillAmount = 1;
        AdjustSoundVolume();
        gamePausePanel.SetActive(false);
        gameCompletePanel.SetActive(false);
        gameOverPanel.SetActive(false);
        gamePlaycanvas.SetActive(true);
        refillHealthBtn.SetActive(false);
        isWatched = false;
		transmission.value = 0.0f;

        // Setting 1 disables both steering-wheel and accelerometer steering, 2 enables only the
        // wheel, and 3 enables only the accelerometer. Any other value leaves the controller as it
        // is.
        if (PlayerPrefs.GetInt("Setting") == 1)
        {
            carSelected.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            carSelected.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;

        }
        if (PlayerPrefs.GetInt("Setting") == 2)
        {
            carSelected.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            carSelected.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;

        }
        if (PlayerPrefs.GetInt("Setting") == 3)
        {
            carSelected.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            carSelected.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;

        }

		// Starts in RWD to match the transmission slider value of 0 set above.
		carSelected.GetComponent<RCCCarControllerV2> ()._wheelTypeChoise = RCCCarControllerV2.WheelType.RWD;
        damageDisplay.fillAmount = 1;
        localLvTime = currentLevelTime;
        // Pause, game over and complete all set timeScale to 0, and that value survives a scene
        // reload, so it is restored here.
        Time.timeScale = 1;
    }


	/// <summary>
	/// Slider callback: a value of 0 selects RWD and any other value selects AWD.
	/// </summary>
	public void ChangeTransmission(){
		if (transmission.value.Equals(0)) {
			carSelected.GetComponent<RCCCarControllerV2> ()._wheelTypeChoise = RCCCarControllerV2.WheelType.RWD;
		} else {
			carSelected.GetComponent<RCCCarControllerV2> ()._wheelTypeChoise = RCCCarControllerV2.WheelType.AWD;
		}
	}
	// Update is called once per frame
	void Update(){
		if (test)
		{
			Time.timeScale = 1;
			StartCoroutine("waitToFalseTest");
		}

		// Skipped once the time is up and the revive countdown has run out.
		if (!isTimeUp || !isGameOver)
		{

			if(!pauseAtStart)
			{
				if (damageDisplay.fillAmount < 1)
				{
					refillHealthBtn.SetActive(true);
				}
                // The countdown runs only while pauseAtStart is false, and it advances in scaled
                // time, so it stops while timeScale is 0.
                localLvTime -= Time.deltaTime;
                CountDown();
			}
			// Below one second the floored display already reads 00:00. The zero time is written,
			// the revive dialog opens, and isTimeUp is set.
			if (localLvTime < 1 && !isGameComplete)
			{
				timerText.text = string.Format("{0:00}:{1:00}", 0, 0);
				gameReviveDialog.SetActive(true);                
                isRevive = true;
                isTimeUp = true;
			}
		}

		if (isRevive)
		{
		    print("here");
			// The fill drops by deltaTime / waitTime each frame, so a full bar empties in waitTime
			// seconds. For example, waitTime 5 at 50 fps removes 0.004 per frame. Image clamps
			// fillAmount at 0, so the equality check below is reached.
			reviveTimeRemain.fillAmount -= 1 / waitTime * Time.deltaTime;
			if (reviveTimeRemain.fillAmount.Equals(0))
			{
                gameReviveDialog.SetActive(false);
				// The game-over window opens one second later. Clearing isRevive stops this block
				// from running again.
				Invoke("GameOverWindow", 1);
				isRevive = false;
				isGameOver = true;
			}
		}
	}


	IEnumerator waitToFalseTest()
	{
		yield return new WaitForSeconds(2f);
		test = false; 
	}
	
	public void AdjustSoundVolume()
    {
		// Only AudioSources that are active when this is called get the saved volume.
		gameASource = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		
		for (int i = 0; i < gameASource.Length; i++) {
			gameASource [i].volume = PlayerPrefs.GetFloat ("GameSoundVol");
		}
		
	}

    #region Button events
    /// <summary>
    /// Called when a level is finished. LevelCompleted counts unlocked levels and grows only when
    /// the next index equals it. For example, finishing index 2 with LevelCompleted 3 makes both 3,
    /// so LevelCompleted becomes 4; replaying index 0 unlocks nothing.
    /// </summary>
    public void UpdateParkingComplete()
    {
        int currentLevel = PlayerPrefs.GetInt("LevelSelected");
        currentLevel++;
		print("Lelve selected  "+currentLevel);
        PlayerPrefs.SetInt("LevelSelected", currentLevel);
		int levelCompleted = PlayerPrefs.GetInt("LevelCompleted"); 
		print("ii  "+levelCompleted);
        if (currentLevel == levelCompleted)
        {
			
            levelCompleted++;
            PlayerPrefs.SetInt("LevelCompleted", levelCompleted);
        }

		print("Lelve completed  "+levelCompleted);

        int TotalMoney = PlayerPrefs.GetInt("TotalMoney");


		// Pays by remaining health: above 0.75 pays 750, 0.5–0.75 pays 500, 0.25–0.5 pays 250, and
		// below 0.25 pays 100. GameCompleteWindow shows the same tiers.
		if (damageDisplay.fillAmount > 0.75)
		{
            TotalMoney += 750;
		}
        else if (damageDisplay.fillAmount < 0.75 && damageDisplay.fillAmount > 0.5)
        {
            TotalMoney += 500;
		}
        else if (damageDisplay.fillAmount < 0.5 && damageDisplay.fillAmount > 0.25)
        {
            TotalMoney += 250;
		}
        else if (damageDisplay.fillAmount < 0.25)
        {
            TotalMoney += 100;
		}

        PlayerPrefs.SetInt("TotalMoney", TotalMoney);
        // After the last index, 16, no next level follows, so the main menu loads instead of the
        // complete window.
        if (currentLevel > 16)
        {
            SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);
        }
        else
        {
            Invoke("GameCompleteWindow", 1);            
        }
    }

	//Reduce Health Bar
    public void VehicleDamageUpdate()
    {
        // Each call removes one damageCounter step. Reaching zero starts the same revive countdown
        // that Update uses when time runs out.
        damageDisplay.fillAmount = damageDisplay.fillAmount - damageCounter;
        if (damageDisplay.fillAmount <= 0)
        {			
            // The HUD and map camera stay hidden until SaveMeVideo turns them back on.
            gamePlaycanvas.SetActive(false);
			mapCamera.SetActive(false);
			gameReviveDialog.SetActive(true);
            isRevive = true;
        }

    }

    public void PauseBtnPressed()
    {
        // Freezing timeScale also stops the level countdown, which uses Time.deltaTime.
        Time.timeScale = 0;
        PlayerPrefs.SetInt("Intestritial", 1);
        GamePauseWindow();
    }

    public void ResumeBtnPressed()
    {
        GameResume();
        Time.timeScale = 1;
    }

    public void MainMenuBtnPressed()
    {
        PlayerPrefs.SetInt("Intestritial", 1);
        SceneManager.LoadScene("MainMenu");
    }

    public void RestartBtnPressed()
    {
		// Reloading the scene runs Awake again with the unchanged LevelSelected, so the same level
		// restarts.
		SceneManager.LoadScene("Grass", LoadSceneMode.Single);
    }
    #endregion
	
	#region Time Logic
    private void CountDown()
    {
        // We calculate the mintutes and seconds from the length
        // of our game
        minutes = Mathf.FloorToInt(localLvTime / 60F);
        // For example, a localLvTime of 125.7 floors to 2 minutes and 5 seconds and shows "02:05".
        seconds = Mathf.FloorToInt(localLvTime % 60F);
        // We then make a string value in a time format.
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
    #endregion

    /// <summary>
    /// The revive path: it restores full health and the full time limit, closes every dialog, and
    /// turns the HUD and map camera back on.
    /// </summary>
    public void SaveMeVideo()
    {
        test = true;
        isRevive = false;
        isGameOver = false;
        if (damageDisplay.fillAmount < 1)
        {
            damageDisplay.fillAmount = 1;
            refillHealthBtn.SetActive(false);
        }
        // The revive bar is refilled so the next revive countdown starts from full.
        reviveTimeRemain.fillAmount = 1f;
        gamePausePanel.SetActive(false);
        gameCompletePanel.SetActive(false);
        gameOverPanel.SetActive(false);
        gameReviveDialog.SetActive(false);
        gamePlaycanvas.SetActive(true);
		mapCamera.SetActive(true);
        localLvTime = currentLevelTime;

    }
    /// <summary>
    /// Refill health button callback
    /// </summary>
    public void RefillHealth()
    {
        damageDisplay.fillAmount = 1;
        refillHealthBtn.SetActive(false);
        isWatched = true;
    }
    #region UI Windows
    public void NextBtnPressed()
    {
		// UpdateParkingComplete has already advanced LevelSelected, so this reload opens the next
		// level.
		SceneManager.LoadScene("Grass", LoadSceneMode.Single);
    }


    public void GamePauseWindow()
    {
        gamePausePanel.SetActive(true);
        gameCompletePanel.SetActive(false);
        gameOverPanel.SetActive(false);
        gamePlaycanvas.SetActive(false);
    }
    public void GameResume()
    {
        gamePausePanel.SetActive(false);
        gameCompletePanel.SetActive(false);
        gameOverPanel.SetActive(false);
        gamePlaycanvas.SetActive(true);
    }
    public void GameOverWindow()
    {
        PlayerPrefs.SetInt("Intestritial", 1);
        Time.timeScale = 0;
        gamePausePanel.SetActive(false);
        gameCompletePanel.SetActive(false);
        gameOverPanel.SetActive(true);
        gamePlaycanvas.SetActive(false);
    }
    public void GameCompleteWindow()
    {



        PlayerPrefs.SetInt("Intestritial", 1);
        Time.timeScale = 0;
        // Drops invokes still pending on this behaviour, such as a GameOverWindow queued by the
        // revive countdown.
        CancelInvoke();
        if (damageDisplay.fillAmount > 0.75)
        {
            reward.text = "750";
        }
        else if (damageDisplay.fillAmount < 0.75 && damageDisplay.fillAmount > 0.5)
        {
            reward.text = "500";
        }
        else if (damageDisplay.fillAmount < 0.5 && damageDisplay.fillAmount > 0.25)
        {
            reward.text = "250";
        }
        else if (damageDisplay.fillAmount < 0.25)
        {
            reward.text = "100";
        }
        gamePausePanel.SetActive(false);
        gameCompletePanel.SetActive(true);
        gameOverPanel.SetActive(false);
        gamePlaycanvas.SetActive(false);
    }
	
	
	
    #endregion
}
