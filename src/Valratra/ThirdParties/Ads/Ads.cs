/*
 * Static facade over a platform ad backend. Init builds one Ads instance, which asks AdsFactory
 * for the AdsObject matching the running platform and initialises it with the app id and delegate;
 * every other static call forwards through that instance to the backend. Until Init has succeeded,
 * each call is a no-op and the readiness queries return false. Load results, errors, clicks,
 * closes and rewards come back through the AdsDelegate passed to Init, not through return values.
 */
using UnityEngine;

namespace Valratra.ThirdParties.Ads
{
    public class Ads
    {
        /// <summary>
        /// Passed to delegate callbacks to say which kind of ad an event concerns.
        /// </summary>
        public enum AdTypes
        {
            BANNER,
            INTERSTITIAL,
            VIDEOINTERSTITIAL,
            VIDEOREWARDED
        }

        /// <summary>
        /// Within this class only HideBanner writes this, resetting it to zero.
        /// </summary>
        public static Vector2 bannerSize = Vector2.zero;

        /// <summary>
        /// Stays null until Init succeeds; InitWithAppId sets it back to null when the platform has
        /// no backend, so Init can be called again later.
        /// </summary>
        private static Ads instance = null;
        public static Ads Instance
        {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Assigned once inside InitWithAppId and never replaced afterwards.
        /// </summary>
        private AdsObject ads;

        #region STATIC_API

        /// <summary>
        /// Only the first successful call has effect; later calls are ignored while instance is
        /// set. Example: Init("a", d1) followed by Init("b", d2) leaves the backend bound to "a"
        /// and d1.
        /// </summary>
        public static void Init(string appId, AdsDelegate delegateObject)
        {
            if (instance == null) {
                instance = new Ads ();
                instance.InitWithAppId (appId, delegateObject);
            }
        }

        /// <summary>
        /// The extra string is passed on as the backend's zone id; the Android backend ignores it.
        /// </summary>
        public static void ShowBannerWithZone (string extra) {
            if (instance == null)
                return;

            instance.ShowBanner (extra);
        }

        public static void ShowInterstitialWithZone (string extra) {
            if (instance == null)
                return;

            instance.ShowInterstitial (extra);
        }

        public static void ShowVideoInterstitialWithZone (string extra) {
            if (instance == null)
                return;

            instance.ShowVideo (extra);
        }

        public static void ShowVideoRewardedWithZone (string extra) {
            if (instance == null)
                return;

            instance.ShowVideoRewarded (extra);
        }

        /// <summary>
        /// Fetching only starts a load; on Android its outcome arrives later through the delegate's
        /// OnAdsLoaded or OnError.
        /// </summary>
        public static void FetchBannerAd () {
            if (instance == null)
                return;
            
            instance.FetchBannerAdMediation();
        }

        public static void FetchInterstitialAd () {
            if (instance == null)
                return;

            instance.FetchInterstitialAdMediation();
        }

        public static void FetchVideoAd () {
            if (instance == null)
                return;

            instance.FetchVideoAdMediation();
        }

        public static void FetchRewardedVideoAd () {
            if (instance == null)
                return;

            instance.FetchRewardedVideoAdMediation();
        }

        /// <summary>
        /// Returns false before Init; afterwards the answer comes from the backend.
        /// </summary>
        public static bool isBannerReady () {
            if (instance == null)
                return false;

            return instance.isBannerReadyMediation();
        }

        public static bool isInterstitialReady () {
            if (instance == null)
                return false;

            return instance.isInterstitialReadyMediation();
        }

        public static bool isVideoReady () {
            if (instance == null)
                return false;

            return instance.isVideoReadyMediation();
        }

        public static bool isRewardedVideoReady () {
            if (instance == null)
                return false;

            return instance.isRewardedVideoReadyMediation();
        }

        public static void SetLogging (bool status) {
            if (instance == null)
                return;

            instance.SetLoggingStatus(status);
        }

        public static void InitTest (string appId) {
            if (instance == null)
                return;

            instance.Test (appId);
        }

        /// <summary>
        /// bannerSize is cleared before the backend hides its banner, so readers see zero right
        /// away.
        /// </summary>
        public static void HideBanner() {
            if (instance == null)
                return;
            
			bannerSize = Vector2.zero;
			instance.Hide();
        }

        #endregion

        /// <summary>
        /// The backend is chosen by platform once and kept for the life of the instance. A platform
        /// without one leaves the front uninitialised.
        /// </summary>
        private void InitWithAppId(string appId, AdsDelegate delegateObject) {
            // This guard keeps a second backend from being created for the same instance.
            if (ads == null) {
                ads = AdsFactory.InitAdsObject ();
                if (ads == null) {
                    // Clearing the static field makes every static call a no-op again and lets a
                    // later Init retry.
                    instance = null;
                    return;
                }
                ads.InitWithAppId (appId, delegateObject);
            }
        }

        /// <summary>
        /// The private forwarders below assume ads is set. Init guarantees this, because instance
        /// is cleared whenever the factory returns null.
        /// </summary>
        private void ShowBanner (string extra) {
            ads.ShowBannerWithZoneId (extra);
        }

        private void ShowInterstitial (string extra) {
            ads.ShowInterstitialWithZoneId (extra);
        }

        private void ShowVideo (string extra) {
            ads.ShowVideoInterstitialWithZoneId (extra);
        }

        private void ShowVideoRewarded (string extra) {
            ads.ShowVideoRewardedWithZoneId (extra);
        }

        private void Hide() {
            ads.Hide();
        }

        private void FetchBannerAdMediation () {
            ads.FetchBannerAd ();
        }

        private void FetchInterstitialAdMediation () {
            ads.FetchInterstitialAd ();
        }

        private void FetchVideoAdMediation () {
            ads.FetchVideoAd ();
        }

        private void FetchRewardedVideoAdMediation () {
            ads.FetchRewardedVideoAd ();
        }

        private bool isBannerReadyMediation () {
            return ads.IsBannerReady ();
        }

        private bool isInterstitialReadyMediation () {
            return ads.IsInterstitialReady ();
        }

        private bool isVideoReadyMediation () {
            return ads.IsVideoReady ();
        }

        private bool isRewardedVideoReadyMediation () {
            return ads.IsRewardedVideoReady ();
        }

        private void SetLoggingStatus (bool status) {
            ads.SetLogging (status);
        }

        private void Test (string appID) {
            ads.InitTest (appID);
        }
    }
}
