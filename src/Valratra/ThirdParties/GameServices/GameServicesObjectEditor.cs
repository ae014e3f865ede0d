/*
 * Game services backend for the Unity editor: Authenticate immediately reports success to the
 * delegate stored by Init, and IsAuthenticated always returns true. Every other call does nothing,
 * so OnScoreLoaded never fires here.
 */
namespace Valratra.ThirdParties.GameServices
{
    public class GameServicesObjectEditor : GameServicesObject
    {
        private GameServicesDelegate _delegate;
        public GameServicesObjectEditor ()
        {
        }

        public void Init(GameServicesDelegate delegateObject)
        {
            _delegate = delegateObject;
        }

        public void Authenticate() {
            _delegate.OnGameServicesAuthenticated (true);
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
            return true;
        }
    }
}
