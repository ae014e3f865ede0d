/*
 * Contract for an ads backend: InitWithAppId gives it an app id and an AdsDelegate, and it then
 * fetches banner, interstitial, video and rewarded ads, reports readiness for each kind, shows
 * them by zone id and hides them.
 */
namespace Valratra.ThirdParties.Ads {
	public interface AdsObject {
		void InitWithAppId (string appId, AdsDelegate delegateObject);

		void ShowBannerWithZoneId (string zoneId);

		void ShowInterstitialWithZoneId (string zoneId);

		void ShowVideoInterstitialWithZoneId (string zoneId);

		void ShowVideoRewardedWithZoneId (string zoneId);

		void FetchBannerAd ();

		void FetchInterstitialAd ();

		void FetchVideoAd ();

		void FetchRewardedVideoAd ();

		bool IsBannerReady ();

		bool IsInterstitialReady ();

		bool IsVideoReady ();

		bool IsRewardedVideoReady ();

		void SetLogging (bool status);

		void InitTest (string appId);

		void Hide ();
	}
}
