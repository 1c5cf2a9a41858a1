using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;


/// <summary>
/// Starts Unity Ads, Heyzap and StartApp once in Start and offers static show calls for each
/// network.
/// </summary>
public class ShowAds : MonoBehaviour {



    void Awake()
    {
    }
    // Use this for initialization
    void Start () {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");       //app id for UNITY
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS); // app id for Heyzap
        HZInterstitialAd.fetch(); //to Load ads from Heyzap
        StartAppWrapper.init();
        StartAppWrapper.loadAd();
    }


    /// <summary>
    /// Loads again right after showing so the next StartApp ad can be ready.
    /// </summary>
    public static void ShowStartApp()
    {
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();
    }


    public static void ShowUnityadd()
    {

        // Skips silently when Unity Ads has nothing ready.
        if (Advertisement.isReady())
        {
            Advertisement.Show();
        }
    }

    public static void ShowHeyzapp()
    {
        
            
            // Shows the Heyzap interstitial fetched in Start without checking that one is
            // available.
            HZInterstitialAd.show(); 


    }

    public void fetch()
    {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS); // app id for Heyzap
        HZInterstitialAd.fetch(); //to Load ads from Heyzap

        
    }

    
    public void ShowBanner()
    {
        BannerAd.ShowBanner();
    }
    public void HideBanner()
    {
        BannerAd.HideBanner();
    }
    public void Restart()
    {
        Application.Quit();
    }
    public void ShowInterstitial()
    {
        InterstitialAdShow.Instance.ShowInterstitial();

    }
}
