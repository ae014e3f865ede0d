using System;
using UnityEngine;
using Valratra.DesignPatterns;
using Valratra.ThirdParties.Ads;
using Valratra.ThirdParties.GameServices;
using Valratra.ThirdParties.InApps;
using Ads_ = Valratra.ThirdParties.Ads.Ads;
using GameServices_ = Valratra.ThirdParties.GameServices.GameServices;
using InApps_ = Valratra.ThirdParties.InApps.InApps;

namespace Valratra.Games.ZigZag
{
  /// <summary>
  /// Starts ads, then game services, then in-app purchases, and gives the game one object for
  /// each.
  /// </summary>
  public class ThirdPartyManager : SingletonMonobehaviour<ThirdPartyManager> 
  {
    public static event Action OnThirdPartiesLoaded = () => {};
    /// <summary>
    /// Raised when a rewarded video closes, with whether the player earned the reward.
    /// </summary>
    public static event Action<bool> OnRewardedFinishedCallback = (success) => {};

    [SerializeField]
    int _gemsPerAd = 10;

    public bool ThirdPartiesLoaded { get; private set; }
    public int GemsPerAd { get { return _gemsPerAd; } }
    public AdsHandler Ads { get; private set; }
    public GameServicesHandler GameServices { get; private set; }
    public InAppsHandler InApps { get; private set; }

    void Start()
    {
      Ads = new AdsHandler();
      Ads.Init();
      GameServices = new GameServicesHandler();
      GameServices.Init();
      InApps = new InAppsHandler();
      InApps.Init();

      ThirdPartiesLoaded = true;
      OnThirdPartiesLoaded();
    }

    public class AdsHandler : AdsDelegate
    {
      bool _rewarded;

      public void Init()
      {
        Ads_.Init("YOUR_ADMOB_APP_ID", this);
        Ads_.FetchRewardedVideoAd();
      }
      public bool ShouldShowRewardButton()
      {
        return Ads_.isRewardedVideoReady();
      }
      public void ShowRewarded()
      {
        _rewarded = false;
        Ads_.ShowVideoRewardedWithZone(string.Empty);
      }
      public void OnAdsLoaded(Ads_.AdTypes adType)
      {
      }
      public void OnError(string description, Ads_.AdTypes type, string zoneId)
      {
      }
      public void OnClick(Ads_.AdTypes adType, string provider, string zoneId)
      {
      }
      /// <summary>
      /// A closed rewarded video reports whether OnReward came first, and the next one is fetched.
      /// </summary>
      public void OnClose(Ads_.AdTypes adType, string provider, string zoneId)
      {
        if(adType == Ads_.AdTypes.VIDEOREWARDED)
        {
          OnRewardedFinishedCallback(_rewarded);
          Ads_.FetchRewardedVideoAd();
        }
      }
      public void OnShow(Ads_.AdTypes adType, string provider, string zoneId)
      {
      }
      public void OnReward(Ads_.AdTypes adType, string provider, string zoneId)
      {
        _rewarded = true;
      }
    }

    public class GameServicesHandler : GameServicesDelegate
    {
      const string LeaderboardID = "YOUR_LEADERBOARD_ID";
      const string AllCharactersAchievementID = "YOUR_ALL_CHARACTERS_ACHIEVEMENT_ID";
      // One a score threshold of AchievementsManager, in the same order.
      readonly string[] _scoreAchievementIDs = { "YOUR_SCORE_500_ACHIEVEMENT_ID", "YOUR_SCORE_1000_ACHIEVEMENT_ID", "YOUR_SCORE_2000_ACHIEVEMENT_ID", "YOUR_SCORE_5000_ACHIEVEMENT_ID" };

      public void Init()
      {
        GameServices_.InitGameServices(this);
        GameServices_.Authenticate();

        GameManager.OnEndGame += ReportScore;
      }
      public void UnlockScoreAchievemnt(int index)
      {
        GameServices_.UnlockAchievement(_scoreAchievementIDs[index]);
      }
      public void UnlockAllCharactersAchievement()
      {
        GameServices_.UnlockAchievement(AllCharactersAchievementID);
      }
      public void ShowLeaderboardUI()
      {
        GameServices_.ShowLeaderboardUI(LeaderboardID);
      }
      public void ShowAchievementsUI()
      {
        GameServices_.ShowAchievementsUI();
      }
      public void OnGameServicesAuthenticated(bool success)
      {
      }
      public void OnScoreLoaded(string score)
      {
      }
      void ReportScore()
      {
        GameServices_.ReportScore(LeaderboardID, ScoreManager.Instance.CurrentScore);
      }
    }

    public class InAppsHandler : InAppsDelegate
    {
      const string NoAdsID = "com.valratra.games.zigzag.noads";
      bool _noAds;

      public void Init()
      {
        InApps_.AddProduct(NoAdsID, InApps_.InAppsType.NonConsumable);
        InApps_.InitInApps(this);
      }
      public void PurchaseNoAds()
      {
        InApps_.BuyProduct(NoAdsID);
      }
      /// <summary>
      /// A restored no-ads purchase is reported before this, so the banner is then never fetched.
      /// </summary>
      public void OnInitialized(bool success)
      {
        if(!_noAds)
          Ads_.FetchBannerAd();
      }
      public void OnPurchase(string productID, bool success)
      {
        if(productID == NoAdsID && success)
        {
          _noAds = true;
          Ads_.HideBanner();
        }
      }
    }
  }
}
