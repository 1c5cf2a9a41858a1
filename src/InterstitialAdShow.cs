/*
 * Keeps one Google Mobile Ads interstitial loaded across scenes. Awake claims the static instance
 * and keeps it alive across scene loads, or destroys a duplicate GameObject, and then requests an
 * ad. RequestInterstitial destroys any previous ad, creates a new one, wires up the handlers and
 * starts loading. ShowInterstitial shows an ad only once it has loaded, and both a close and a
 * failed load start a fresh request, so another ad is requested after each one is shown or fails.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class InterstitialAdShow : MonoBehaviour
{

    private InterstitialAd interstitial;
    private static InterstitialAdShow InterstitialAdShow_instance;
    /// <summary>
    /// Finds an instance in the scene when Awake has not set one yet; the scene must contain one,
    /// because the result is used at once.
    /// </summary>
    public static InterstitialAdShow Instance
    {
        get
        {
            if (InterstitialAdShow_instance == null)
            {
                InterstitialAdShow_instance = FindObjectOfType<InterstitialAdShow>();
                DontDestroyOnLoad(InterstitialAdShow_instance.gameObject);
            }
            return InterstitialAdShow_instance;

        }
    }

    void Awake()
    {
        
        if (InterstitialAdShow_instance == null)
        {
            InterstitialAdShow_instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != InterstitialAdShow_instance)

        {
            Destroy(gameObject);
        }
      
        RequestInterstitial();
        
    }

    private void RequestInterstitial()
    {
        // Every request uses this same ad unit id.
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Release the previous interstitial before it is replaced.
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }
        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder().
            AddTestDevice(AdRequest.TestDeviceSimulator).
            AddTestDevice("0123456789ABCDEF0123456789ABCDEF").
            AddKeyword("game").
            SetGender(Gender.Male).
            SetBirthday(new DateTime(1985, 1, 1)).
            TagForChildDirectedTreatment(false).
            AddExtra("color_bg", "9B30FF").
            Build();
    }
    public void ShowInterstitial()
    {
        // An ad that is still loading is not shown, and this call starts no new request.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        
    }
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {

    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Retries right away on failure, so repeated failures keep requesting without any delay.
        RequestInterstitial();
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialClosing(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // The ad that was shown is destroyed and replaced by the next request, so a later
        // ShowInterstitial has a fresh ad to show.
        RequestInterstitial();
        
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
    }


    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

}
