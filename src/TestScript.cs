/*
 * Test hooks that write ad flags to PlayerPrefs: banner sets "Banner" to 0, inter sets
 * "Intestritial" to 1, and video does nothing.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class TestScript : MonoBehaviour {
    public GoogleMobileAdsDemoScript ads;
    public void banner()
    {
        PlayerPrefs.SetInt("Banner",0);
    }
    public void inter()
    {
        PlayerPrefs.SetInt("Intestritial", 1);
    }

    public void video()
    {
     
    }
  
}
