/*
 * Android game services backend built on the Google Play Games plugin. Init must run first: it
 * stores the delegate and activates PlayGamesPlatform as the active Social platform, which the
 * Social calls and the cast in SignOut depend on. Sign-in results and loaded scores go back
 * through the delegate, while achievement and score reports ignore their outcome.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace Valratra.ThirdParties.GameServices
{
    public class GameServicesObjectAndroid : GameServicesObject
    {
        private GameServicesDelegate gameServicesDelegate;

        public GameServicesObjectAndroid ()
        {
        }

        public void Init(GameServicesDelegate delegateObject)
        {
            gameServicesDelegate = delegateObject;
            PlayGamesPlatform.Activate();
        }

        public void Authenticate() {
            Social.localUser.Authenticate ((bool success) => {
                // handle success or failure
                gameServicesDelegate.OnGameServicesAuthenticated(success);
            });
        }

        public void SignOut () {
            ((PlayGamesPlatform) Social.Active).SignOut();
        }

        public void ShowAchievementsUI () {
            Social.ShowAchievementsUI ();
        }

        public void ShowAllLeaderboardsUI () {
            Social.ShowLeaderboardUI ();
        }

        public void ShowLeaderboardUI(string leaderboardID) {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
        }

        public void UnlockAchievement(string achievementID) {
            // A progress value of 100.0 marks the achievement as fully unlocked.
            Social.ReportProgress(achievementID, 100.0D, (bool success) => {});
        }

        public void ReportScore(string leaderboardID, int score) {
            Social.ReportScore(score, leaderboardID, (bool success) => {});
        }

        public void GetScore(string leaderboardID) {
            // Loads a single entry centred on the player from the public all-time board, then
            // forwards the player's formatted score text to the delegate.
            PlayGamesPlatform.Instance.LoadScores (
                leaderboardID,
                GooglePlayGames.BasicApi.LeaderboardStart.PlayerCentered,
                1,
                LeaderboardCollection.Public,
                LeaderboardTimeSpan.AllTime,
                (data) => {
                    gameServicesDelegate.OnScoreLoaded(data.PlayerScore.formattedValue);
                }
            );
        }

        public bool IsAuthenticated () {
            return PlayGamesPlatform.Instance.IsAuthenticated ();
        }
    }
}
