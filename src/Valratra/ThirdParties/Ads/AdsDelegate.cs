/*
 * Callbacks through which an ads backend reports loading, errors, clicks, closes, displays and
 * rewards, each tagged with the ad type and, for most events, the zone id.
 */
namespace Valratra.ThirdParties.Ads {
	public interface AdsDelegate {
		void OnAdsLoaded (Ads.AdTypes adType);

		void OnError (string description, Ads.AdTypes type, string zoneId);

		void OnClick (Ads.AdTypes adType, string provider, string zoneId);

		void OnClose (Ads.AdTypes adType, string provider, string zoneId);

		void OnShow (Ads.AdTypes adType, string provider, string zoneId);

		void OnReward (Ads.AdTypes adType, string provider, string zoneId);
	}
}
