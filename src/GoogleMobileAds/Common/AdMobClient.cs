/*
 * Declares the internal contracts that a platform ad client implements. A banner client is created
 * with a unit id, size and position, then loaded with a request, shown, hidden and destroyed. An
 * interstitial client is created, loaded, checked with IsLoaded before showing, and destroyed.
 * IAdListener's Fire methods report each stage of an ad's lifecycle, including a load failure
 * message.
 */
#region Interfaces

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);

        
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        
        void ShowBannerView();

       
        void HideBannerView();

        
        void DestroyBannerView();
    }

    
    internal interface IAdListener
    {
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();        
        void FireAdClosed();
        void FireAdLeftApplication();
    }

    
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        
        bool IsLoaded();
        
        void ShowInterstitial();
        
        void DestroyInterstitial();
    }
    #endregion
}
