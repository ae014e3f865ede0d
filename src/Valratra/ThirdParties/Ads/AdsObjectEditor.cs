/*
 * Ad backend used in the Unity editor, where no ads load: most calls do nothing and every
 * readiness query returns false. Only three calls reach the delegate, and each does so
 * synchronously: fetching an interstitial reports it loaded, showing one reports it closed, and
 * fetching a rewarded video reports a reward at once, with no load or show step. With the TestAds
 * delegate, FetchInterstitialAd therefore runs load, show and close within one call stack.
 */
using GoogleMobileAds.Api;

namespace Valratra.ThirdParties.Ads
{
    public class AdsObjectEditor : AdsObject
    {
        private AdsDelegate _adsDelegate;

        public AdsObjectEditor ()
        {
        }

        public void InitWithAppId(string appId, AdsDelegate delegateObject)
        {
            // Must run before the three methods that call the delegate.
            _adsDelegate = delegateObject;
        }

        public void ShowBannerWithZoneId(string zoneId)
        {
        }

        public void ShowInterstitialWithZoneId(string zoneId)
        {
            _adsDelegate.OnClose (Ads.AdTypes.INTERSTITIAL, string.Empty, string.Empty);
        }

        public void ShowVideoInterstitialWithZoneId(string zoneId)
        {
        }

        public void ShowVideoRewardedWithZoneId(string zoneId)
        {
        }

        public void FetchBannerAd()
        {
        }

        public void FetchInterstitialAd()
        {
            _adsDelegate.OnAdsLoaded (Ads.AdTypes.INTERSTITIAL);
        }

        public void FetchVideoAd()
        {
        }

        public void FetchRewardedVideoAd()
        {
            _adsDelegate.OnReward (Ads.AdTypes.VIDEOREWARDED, string.Empty, string.Empty);
        }

        public bool IsBannerReady()
        {
            return false;
        }

        public bool IsInterstitialReady()
        {
            return false;
        }

        public bool IsVideoReady()
        {
            return false;
        }

        public bool IsRewardedVideoReady()
        {
            return false;
        }

        public void SetLogging(bool status)
        {
        }

        public void InitTest(string appId)
        {
        }

        public void Hide () {
        }
    }
}
