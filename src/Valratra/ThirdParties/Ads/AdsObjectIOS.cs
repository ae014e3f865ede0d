/*
 * iOS ad backend whose methods are all empty. InitWithAppId keeps no delegate, so no load, error,
 * show, close or reward callback ever reaches the caller, and every readiness query returns false.
 * Fetch and show calls are accepted but have no effect, so code that waits for OnAdsLoaded, such
 * as TestAds, never goes on to show anything here.
 */
namespace Valratra.ThirdParties.Ads
{
    public class AdsObjectIOS : AdsObject
    {
        public AdsObjectIOS ()
        {
        }

        public void InitWithAppId(string appId, AdsDelegate delegateObject)
        {
        }

        public void ShowBannerWithZoneId(string zoneId)
        {
        }

        public void ShowInterstitialWithZoneId(string zoneId)
        {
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
        }

        public void FetchVideoAd()
        {
        }

        public void FetchRewardedVideoAd()
        {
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
