/*
 * iOS game services backend whose methods are all empty: Init keeps no delegate, so no sign-in or
 * score callback ever fires, and IsAuthenticated always returns false, so callers treat the player
 * as signed out.
 */
namespace Valratra.ThirdParties.GameServices
{
    public class GameServicesObjectIOS : GameServicesObject
    {
        public GameServicesObjectIOS ()
        {
        }

        public void Init(GameServicesDelegate delegateObject)
        {
        }

        public void Authenticate() {
        }

        public void SignOut () {
        }

        public void ShowAchievementsUI () {
        }

        public void ShowAllLeaderboardsUI () {
        }

        public void ShowLeaderboardUI(string leaderboardID) {
        }

        public void UnlockAchievement(string achievementID) {
        }

        public void ReportScore(string leaderboardID, int score) {
        }

        public void GetScore(string leaderboardID) {
        }

        public bool IsAuthenticated () {
            return false;
        }
    }
}
