/*
 * Shows Unity Ads and grants rewards. Awake initializes the SDK with gameID. The three show
 * methods turn an empty zone into null, attach their own result callback and show only when an ad
 * is ready. When an ad finishes, each callback rewards the player through a different scene object
 * found by name. WaitForAd pauses game time while an ad is on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsForAdvertisment : MonoBehaviour
{
    [SerializeField]
    private string gameID = "YOUR_UNITY_ADS_GAME_ID";

    void Awake()
    {
        
        // The second argument is test mode, so it is switched off here.
        Advertisement.Initialize(gameID, false);

    }

    public void ShowAd(string zone= "")
    {

        // Null makes IsReady and Show use the default placement.
        if (zone == string.Empty)
        {
            zone = null;
        }

        var options = new ShowOptions
        {
            resultCallback = AdCallbackhandler
        };

        // If no ad is ready, nothing is shown and no callback fires, so no reward is given.
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }

    }
   
    private void AdCallbackhandler (ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                // Needs an object named "LevelManager" with a GameManager in the scene that is
                // loaded when the ad finishes.
                GameObject.Find("LevelManager").GetComponent<GameManager>().RefillHealth();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }


    public void MoreMovesAd(string zone = "")
    {

        if (zone == string.Empty)
        {
            zone = null;
        }

        var options = new ShowOptions
        {
            resultCallback = MoreMovesAdCallbackhandler
        };

        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }

    }

    private void MoreMovesAdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Moves Ad Finished. Rewarding player...");
                // Needs an object named "VehicleController"; its IncreaseCoins adds 500 coins.
                GameObject.Find("VehicleController").GetComponent<VehicleSelection>().IncreaseCoins();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }


    public void MoreLivesAd(string zone = "")
    {

        if (zone == string.Empty)
        {
            zone = null;
        }

        var options = new ShowOptions
        {
            resultCallback = MoreLivesAdCallbackhandler
        };

        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }

    }

    private void MoreLivesAdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                // Same lookup as the health reward, but it calls SaveMeVideo.
                GameObject.Find("LevelManager").GetComponent<GameManager>().SaveMeVideo();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }

    private IEnumerator WaitForAd()
    {
        // Saves the current scale and freezes time. It then waits one frame so the ad can start
        // before isShowing is polled, and restores the saved scale once the ad closes.
        float currentTimeScale = Time.timeScale;

        Time.timeScale = 0f;
        yield return null;

        while (Advertisement.isShowing)
        {
            yield return null;
        }

        Time.timeScale = currentTimeScale;

    }

    }
