/*
 * Android ad backend built on the Google Mobile Ads plugin. Each Fetch method creates or reloads
 * one plugin ad object, hooks its events to the AdsDelegate kept from InitWithAppId, and starts a
 * load; the matching Show method then displays that object, so Fetch must come before Show. Events
 * are reported with provider "Admob" and an empty zone id. The interstitial and the video
 * interstitial share one field and one ad unit, so fetching either replaces the other.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace Valratra.ThirdParties.Ads
{
    /// <summary>
    /// Ads object android. Usando GoogleMobileAds
    /// </summary>
    public class AdsObjectAndroid : AdsObject
    {
        /// <summary>
        /// Each of these three stays null until its Fetch method first runs.
        /// </summary>
        private BannerView bannerView;
        private InterstitialAd interstitial;
        private RewardBasedVideoAd rewardBasedVideo;
        /// <summary>
        /// Set by InitWithAppId; every event handler below calls into it, so InitWithAppId must run
        /// before any Fetch.
        /// </summary>
        private AdsDelegate adsDelegate;

        /// <summary>
        /// These ad unit ids are used for every request of their kind; the app id is used only for
        /// MobileAds.Initialize.
        /// </summary>
        private string rewardedAdUnit = "YOUR_REWARDED_AD_UNIT_ID";
        private string intersitialAdUnit = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        private string bannerAdUnit = "YOUR_BANNER_AD_UNIT_ID";

        public AdsObjectAndroid()
        {
        }

        public void InitWithAppId(string appId, AdsDelegate delegateObject)
        {
            adsDelegate = delegateObject;
            MobileAds.Initialize(appId);
        }

        /// <summary>
        /// Shows again and reloads the view created by FetchBannerAd. The zone id is ignored here, as
        /// in every Show method of this class.
        /// </summary>
        public void ShowBannerWithZoneId(string zoneId)
        {
            bannerView.Show ();
            // Each show requests a fresh ad, so OnAdsLoaded(BANNER) or OnError fires again
            // afterwards.
            bannerView.LoadAd(CreateAdRequest ());
        }

        public void ShowInterstitialWithZoneId(string zoneId)
        {
            interstitial.Show ();
        }

        public void ShowVideoInterstitialWithZoneId(string zoneId)
        {
            // Shows the same interstitial object as ShowInterstitialWithZoneId; whether its events
            // report INTERSTITIAL or VIDEOINTERSTITIAL depends on which Fetch method created it.
            interstitial.Show ();
        }

        public void ShowVideoRewardedWithZoneId(string zoneId)
        {
            // Needs FetchRewardedVideoAd to have run, since rewardBasedVideo is assigned only
            // there.
            rewardBasedVideo.Show ();
        }

        public void FetchBannerAd()
        {
            // The previous view is destroyed before the new one replaces it, so repeated fetches
            // leave one banner with one set of handlers.
            if (bannerView != null) {
                bannerView.Destroy ();
            }

            // A smart-sized banner anchored to the bottom of the screen.
            bannerView = new BannerView (bannerAdUnit, AdSize.SmartBanner, AdPosition.Bottom);
            bannerView.OnAdLoaded += (sender, args) =>
            {
                adsDelegate.OnAdsLoaded(Ads.AdTypes.BANNER);
            };

            bannerView.OnAdFailedToLoad += (sender, args) =>
            {
                adsDelegate.OnError (args.Message, Ads.AdTypes.BANNER, string.Empty);
            };

            // For banners, opening the ad is reported as a click, not as a show.
            bannerView.OnAdOpening += (sender, args) =>
            {
                adsDelegate.OnClick (Ads.AdTypes.BANNER, "Admob", string.Empty);
            };

            bannerView.OnAdClosed += (sender, args) =>
            {
                adsDelegate.OnClose (Ads.AdTypes.BANNER, "Admob", string.Empty);
            };

            // Load a banner ad.
            bannerView.LoadAd(CreateAdRequest ());
        }

        public void FetchInterstitialAd()
        {
            // Each fetch discards the old interstitial and builds a new one with fresh handlers,
            // so handlers never pile up on a reused object.
            if (interstitial != null) {
                interstitial.Destroy ();
            }
            interstitial = new InterstitialAd(intersitialAdUnit);
            interstitial.OnAdLoaded += (sender, args) =>
            {
                adsDelegate.OnAdsLoaded(Ads.AdTypes.INTERSTITIAL);
            };

            interstitial.OnAdFailedToLoad += (sender, args) =>
            {
                adsDelegate.OnError (args.Message, Ads.AdTypes.INTERSTITIAL, string.Empty);
            };

            // For interstitials, opening is reported as OnShow and leaving the app as OnClick.
            interstitial.OnAdOpening += (sender, args) =>
            {
                adsDelegate.OnShow (Ads.AdTypes.INTERSTITIAL, "Admob", string.Empty);
            };

            interstitial.OnAdClosed += (sender, args) =>
            {
                adsDelegate.OnClose (Ads.AdTypes.INTERSTITIAL, "Admob", string.Empty);
            };

            interstitial.OnAdLeavingApplication += (sender, args) =>
            {
                adsDelegate.OnClick(Ads.AdTypes.INTERSTITIAL, "Admob", string.Empty);
            };

            // Load an interstitial ad.
            interstitial.LoadAd(CreateAdRequest());
        }

        public void FetchVideoAd()
        {
            if (interstitial != null) {
                interstitial.Destroy ();
            }
            // Uses the same field and ad unit as FetchInterstitialAd; only the AdTypes value
            // reported to the delegate differs.
            interstitial = new InterstitialAd(intersitialAdUnit);
            interstitial.OnAdLoaded += (sender, args) =>
            {
                adsDelegate.OnAdsLoaded(Ads.AdTypes.VIDEOINTERSTITIAL);
            };

            interstitial.OnAdFailedToLoad += (sender, args) =>
            {
                adsDelegate.OnError (args.Message, Ads.AdTypes.VIDEOINTERSTITIAL, string.Empty);
            };

            interstitial.OnAdOpening += (sender, args) =>
            {
                adsDelegate.OnShow (Ads.AdTypes.VIDEOINTERSTITIAL, "Admob", string.Empty);
            };

            interstitial.OnAdClosed += (sender, args) =>
            {
                adsDelegate.OnClose (Ads.AdTypes.VIDEOINTERSTITIAL, "Admob", string.Empty);
            };

            interstitial.OnAdLeavingApplication += (sender, args) =>
            {
                adsDelegate.OnClick (Ads.AdTypes.VIDEOINTERSTITIAL, "Admob", string.Empty);
            };

            // Load an interstitial ad.
            interstitial.LoadAd (CreateAdRequest ());
        }

        public void FetchRewardedVideoAd()
        {
            // RewardBasedVideoAd.Instance is one shared object, so handlers are attached only on
            // the first call and later calls just reload it. Without this early return, each fetch
            // would add another set of handlers and the delegate would receive every event once
            // per fetch.
            if (rewardBasedVideo != null) {
                rewardBasedVideo.LoadAd(CreateAdRequest(), rewardedAdUnit);
                return;
            }

            // Load Rewarded Video.
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            rewardBasedVideo.OnAdLoaded += (sender, args) =>
            {
                adsDelegate.OnAdsLoaded (Ads.AdTypes.VIDEOREWARDED);
            };

            rewardBasedVideo.OnAdFailedToLoad += (sender, args) =>
            {
                adsDelegate.OnError (args.Message, Ads.AdTypes.VIDEOREWARDED, string.Empty);
            };

            rewardBasedVideo.OnAdOpening += (sender, args) =>
            {
                adsDelegate.OnShow (Ads.AdTypes.VIDEOREWARDED, "Admob", string.Empty);
            };

            rewardBasedVideo.OnAdClosed += (sender, args) =>
            {
                adsDelegate.OnClose (Ads.AdTypes.VIDEOREWARDED, "Admob", string.Empty);
            };

            // The reward has its own callback, separate from OnClose.
            rewardBasedVideo.OnAdRewarded += (sender, args) =>
            {
                adsDelegate.OnReward (Ads.AdTypes.VIDEOREWARDED, "Admob", string.Empty);
            };
            rewardBasedVideo.OnAdLeavingApplication += (sender, args) =>
            {
                adsDelegate.OnClick (Ads.AdTypes.VIDEOREWARDED, "Admob", string.Empty);
            };

            // Load the rewarded video ad with the AdMob adUnitId.
            rewardBasedVideo.LoadAd(CreateAdRequest(), rewardedAdUnit);
        }

        public bool IsBannerReady()
        {
            return true;
        }

        public bool IsInterstitialReady()
        {
            // Both interstitial queries read the one shared object, so after FetchVideoAd,
            // IsInterstitialReady reports on that video load as well.
            return interstitial != null && interstitial.IsLoaded ();
        }

        public bool IsVideoReady()
        {
			return interstitial != null && interstitial.IsLoaded ();
        }

        public bool IsRewardedVideoReady()
        {
			return rewardBasedVideo != null && rewardBasedVideo.IsLoaded ();
        }

        public void SetLogging(bool status)
        {
        }

        public void InitTest(string appId)
        {
        }

		public void Hide () {
			if (bannerView != null) {
				bannerView.Hide ();
			}
		}

		/// <summary>
		/// A default request with no extra options, built fresh for every load.
		/// </summary>
		private AdRequest CreateAdRequest() {
			return new AdRequest.Builder().Build();
		}
    }
}
