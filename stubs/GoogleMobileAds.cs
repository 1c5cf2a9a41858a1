// Stand-in for the rest of the Google Mobile Ads plug-in, whose three event-args classes are in
// src/ (an ad service; not the real one). No network: a load succeeds at once, a banner's show,
// hide and destroy print one line, and an interstitial's show prints one line, then opens and
// closes as the user dismisses it; its destroy prints one line.
using System;
using UnityEngine;

#pragma warning disable 67 // events the callers subscribe to that no network here raises

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom,
    }

    public enum Gender
    {
        Male,
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class CustomNativeTemplateAd
    {
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        /// <summary>
        /// Builder methods ignore their arguments and Build returns an empty request, unlike the
        /// plug-in, whose builder records test devices, keywords, gender, birthday and extras in
        /// the request.
        /// </summary>
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        /// <summary>
        /// LoadAd here, as in InterstitialAd, raises OnAdLoaded before it returns and never raises
        /// OnAdFailedToLoad; the plug-in loads over the network and raises one of those events
        /// later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Debug.Log("Banner loaded");
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public void Show()
        {
            Debug.Log("Banner shown");
        }

        public void Hide()
        {
            Debug.Log("Banner hidden");
        }

        public void Destroy()
        {
            Debug.Log("Banner destroyed");
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Interstitial loaded");
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>A shown interstitial is spent.</summary>
        public void Show()
        {
            loaded = false;
            Debug.Log("Interstitial shown");
            if (OnAdOpening != null)
            {
                OnAdOpening(this, EventArgs.Empty);
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            Debug.Log("Interstitial destroyed");
        }
    }
}
