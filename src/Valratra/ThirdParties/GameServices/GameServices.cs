/*
 * Static facade over a platform game services backend, built the same way as the ads front.
 * InitGameServices creates the single instance, which takes a GameServicesObject from
 * GameServicesFactory and hands it the delegate; every other static call forwards through that
 * instance to the backend. Before successful initialisation each call returns without effect, and
 * IsAuthenticated returns false. Results that arrive later, the sign-in outcome and loaded scores,
 * come back through the GameServicesDelegate rather than through return values.
 */
namespace Valratra.ThirdParties.GameServices
{
    public class GameServices
    {
        /// <summary>
        /// Null until InitGameServices succeeds; Init sets it back to null when the platform has no
        /// backend.
        /// </summary>
        private static GameServices instance = null;
        public static GameServices Instance
        {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Assigned once, inside Init, and never replaced afterwards.
        /// </summary>
        private GameServicesObject gameServices;

        #region STATIC_API

        /// <summary>
        /// Only the first successful call counts; a later call with another delegate is ignored
        /// while instance is set.
        /// </summary>
        public static void InitGameServices(GameServicesDelegate delegateObject) {
            if (instance == null) {
                instance = new GameServices ();
                instance.Init (delegateObject);
            }
        }

        public static void Authenticate() {
            if (instance == null)
                return;
            
            instance.AuthenticateGameServices ();
        }

        public static void SignOut() {
            if (instance == null)
                return;
            
            instance.SignOutGameServices ();
        }

        public static void ShowAchievementsUI() {
            if (instance == null)
                return;
            
            instance.ShowAchievementsUIGameServices ();
        }

        public static void ShowAllLeaderboardsUI() {
            if (instance == null)
                return;

            instance.ShowAllLeaderboardsUIGameServices ();
        }

        public static void ShowLeaderboardUI(string leaderboardID) {
            if (instance == null)
                return;
            
            instance.ShowLeaderboardUIGameServices (leaderboardID);
        }

        /// <summary>
        /// What unlocking does depends on the backend; the Android one reports full progress.
        /// </summary>
        public static void UnlockAchievement(string achievementID) {
            if (instance == null)
                return;

            instance.UnlockAchievementGameServices (achievementID);
        }

        /// <summary>
        /// None of the backends passes the outcome of the report back.
        /// </summary>
        public static void ReportScore(string leaderboardID, int score) {
            if (instance == null)
                return;
            
            instance.ReportScoreGameServices (leaderboardID, score);
        }

        /// <summary>
        /// Returns nothing directly; on backends that load scores, the score text arrives later
        /// through the delegate's OnScoreLoaded.
        /// </summary>
        public static void GetScore(string leaderboardID) {
            if (instance == null)
                return;
            
            instance.GetScoreGameServices (leaderboardID);
        }

        /// <summary>
        /// False before initialisation; afterwards the backend decides, and the editor backend
        /// always answers true.
        /// </summary>
        public static bool IsAuthenticated() {
            if (instance == null)
                return false;
            
            return instance.IsAuthenticatedGameServices ();
        }

        #endregion

        #region DYNAMIC_API

        /// <summary>
        /// The backend is picked by platform once, and the delegate is handed to it here. A platform
        /// without one leaves the front uninitialised.
        /// </summary>
        private void Init(GameServicesDelegate delegateObject) {
            if (gameServices == null) {
                gameServices = GameServicesFactory.InitGameServicesObject ();
                if (gameServices == null) {
                    // Clearing the static field makes every static call a no-op again and lets
                    // InitGameServices be retried.
                    instance = null;
                    return;
                }
                gameServices.Init (delegateObject);
            }
        }

        /// <summary>
        /// The private forwarders rely on gameServices being set. This holds because instance is
        /// cleared whenever the factory returns null.
        /// </summary>
        private void AuthenticateGameServices()
        {
            gameServices.Authenticate ();
        }

        private void SignOutGameServices() {
            gameServices.SignOut ();
        }

        private void ShowAchievementsUIGameServices()
        {
            gameServices.ShowAchievementsUI ();
        }

        private void ShowAllLeaderboardsUIGameServices() {
            gameServices.ShowAllLeaderboardsUI ();
        }

        private void ShowLeaderboardUIGameServices(string leaderboardID)
        {
            gameServices.ShowLeaderboardUI (leaderboardID);
        }

        private void UnlockAchievementGameServices(string achievementID)
        {
            gameServices.UnlockAchievement (achievementID);
        }

        private void ReportScoreGameServices(string leaderboardID, int score)
        {
            gameServices.ReportScore (leaderboardID, score);
        }

        private void GetScoreGameServices(string leaderboardID)
        {
            gameServices.GetScore (leaderboardID);
        }

        private bool IsAuthenticatedGameServices () {
            return gameServices.IsAuthenticated ();
        }

        #endregion
    }
}
