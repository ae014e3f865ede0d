/*
 * Test panel for the ads layer: Start initialises the static Ads front with a TestAds delegate,
 * and the public methods forward to static Ads calls or switch scenes. TestAds closes the loop by
 * showing an interstitial or rewarded video as soon as the backend reports it loaded, so a fetch
 * alone is enough to display one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valratra.ThirdParties.Ads;
using Ads_ = Valratra.ThirdParties.Ads.Ads;

public class PanelTestAds : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        TestAds testAds = new TestAds();

        // Init must run before any other panel call; until it succeeds, every static Ads call
        // returns without effect.
        Ads_.Init("YOUR_ADMOB_APP_ID", testAds);
    }

    public void ShowBanner()
    {
        Ads_.FetchBannerAd();
    }

    public void HideBanner()
    {
        Ads_.HideBanner();
    }

    public void ShowIntersitial()
    {
        Ads_.FetchInterstitialAd();
    }

    public void ShowRewarded()
    {
        Ads_.FetchRewardedVideoAd();
    }

    public void GoToGameServicesScene()
    {
        SceneManager.LoadScene("TestGameServices");
    }

    public void GoToInAppsScene()
    {
        SceneManager.LoadScene("TestInApps");
    }
}

public class TestAds : AdsDelegate
{
    /// <summary>
    /// Banner and video-interstitial loads are ignored here; only interstitial and rewarded loads
    /// trigger a show, with an empty zone.
    /// </summary>
    public void OnAdsLoaded (Ads_.AdTypes adType) {
        if (adType == Ads_.AdTypes.INTERSTITIAL) {
            Ads_.ShowInterstitialWithZone (string.Empty);
        } else if (adType == Ads_.AdTypes.VIDEOREWARDED) {
            Ads_.ShowVideoRewardedWithZone (string.Empty);
        }
    }

    public void OnError (string description, Ads_.AdTypes type, string zoneId) {
    }

    public void OnClick (Ads_.AdTypes adType, string provider, string zoneId) {
    }

    public void OnClose (Ads_.AdTypes adType, string provider, string zoneId) {
    }

    public void OnShow (Ads_.AdTypes adType, string provider, string zoneId) {
    }

    public void OnReward (Ads_.AdTypes adType, string provider, string zoneId) {
    }
}
