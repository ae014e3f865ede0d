// Stand-in for the Google Mobile Ads plugin: every ad loads at once, is ready until shown, and
// logs what a person would see. It builds into the game's assembly, beside the plugin files that
// src/GoogleMobileAds holds.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Shows itself once loaded, unless hidden; a hidden banner stays hidden until Show.
    /// </summary>
    public class BannerView
    {
        bool _hidden;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
            if (!_hidden)
                Debug.Log("[ads] banner shown");
        }

        public void Show()
        {
            _hidden = false;
        }

        public void Hide()
        {
            _hidden = true;
            Debug.Log("[ads] banner hidden");
        }

        public void Destroy()
        {
        }
    }

    /// <summary>
    /// What the interstitial and the rewarded video share: loaded at once, ready until shown.
    /// </summary>
    public abstract class FullScreenAd
    {
        bool _loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected void Load()
        {
            _loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        protected void Show(string shown, Action watched)
        {
            if (!_loaded)
                return;
            _loaded = false;
            Debug.Log("[ads] " + shown + " shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            watched();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            Show("interstitial", () => { });
        }

        public void Destroy()
        {
        }
    }

    public class RewardBasedVideoAd : FullScreenAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load();
        }

        public void Show()
        {
            Show("rewarded video", () => OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 }));
        }
    }
}
