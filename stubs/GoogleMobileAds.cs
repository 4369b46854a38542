// Stand-in for the Google Mobile Ads plug-in: AdSize and AdRequest as bare types, and the ad script
// that the game's PlayerPrefs flags talk to. No network; each ad shown is a line in the player log.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}

/// <summary>
/// Shows an interstitial when "Intestritial" is 1 and the banner when "Banner" is 0, then flips
/// the flag back.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    void Update()
    {
        if (PlayerPrefs.GetInt("Intestritial") == 1)
        {
            Debug.Log("Google Mobile Ads: interstitial shown");
            PlayerPrefs.SetInt("Intestritial", 0);
        }
        if (PlayerPrefs.GetInt("Banner") == 0)
        {
            Debug.Log("Google Mobile Ads: banner shown");
            PlayerPrefs.SetInt("Banner", 1);
        }
    }
}
