using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionListener : MonoBehaviour
{
	public Button[] levelButtons;
    public int levelCompleted; 
    public GameObject loadingPanel;


	void Start()
	{
        loadingPanel.SetActive(false);
		levelCompleted = PlayerPrefs.GetInt("LevelCompleted");
		// LevelCompleted is the number of unlocked levels, and button i opens index i.
		// It reaches 18 once the last level is finished, so only the 17 buttons are unlocked.
		for (int i = 0; i < levelCompleted; i++)
		{
			if (i < 17)
			{
				levelButtons[i].interactable = true;
			}
		}
	}

    public void LevelSelected(int level)
	{
        // Buttons pass 1-based numbers, while the stored index is 0-based, so button 1 becomes
        // index 0.
        level--;
		
		PlayerPrefs.SetInt("LevelSelected", level);

        loadScene();
    }

    void loadScene()
    {
        loadingPanel.SetActive(true);
		
		SceneManager.LoadSceneAsync("Grass",LoadSceneMode.Single);
        // The load is asynchronous, so this flag is already written when the new scene starts.
        PlayerPrefs.SetInt("Intestritial", 1);
    }

    IEnumerator LoadingScreen()
    {        
        yield return new WaitForSeconds(3);
    }
}
