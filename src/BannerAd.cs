/*
 * Shows a bottom Google Mobile Ads banner, requested in Start when showonstart is set. The banner
 * sits in a static field so that the static ShowBanner and HideBanner can toggle it from other
 * scripts, as ShowAds does. The load, fail, open, close and leave handlers are registered, but
 * their bodies are empty.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

public class BannerAd : MonoBehaviour {
    /// <summary>
    /// Static, so all BannerAd instances share one banner; ShowBanner and HideBanner expect
    /// RequestBanner to have run first.
    /// </summary>
    private static BannerView bannerView;

    [SerializeField]
    private bool showonstart =true;
    // Use this for initialization
    void Start () {
        if(showonstart)
        {
            RequestBanner();
        }
    }
    /// <summary>
    /// Each call destroys the previous banner, builds a new bottom banner and replaces the static
    /// reference. ShowBanner runs right after LoadAd, before any load event arrives.
    /// </summary>
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        bannerView.LoadAd(createAdRequest());
        ShowBanner();
    }
    /// <summary>
    /// Builds the request from two test devices, one keyword, targeting fields and one extra, with
    /// the same builder chain as InterstitialAdShow.
    /// </summary>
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

    public static void ShowBanner()
    {
        bannerView.Show();
    }
    public static void HideBanner()
    {
        bannerView.Hide();
    }
    public void HandleAdLoaded(object sender, EventArgs args)
    {
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }
}
