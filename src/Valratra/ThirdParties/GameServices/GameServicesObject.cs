/*
 * Contract for a game-services backend: Init takes a delegate, and the backend then handles
 * sign-in and sign-out, achievements, leaderboard screens, score reporting and score lookup by
 * leaderboard id.
 */
namespace Valratra.ThirdParties.GameServices {
	public interface GameServicesObject {
		void Init (GameServicesDelegate delegateObject);

		void Authenticate ();

		void SignOut ();

		void ShowAchievementsUI ();

		void ShowAllLeaderboardsUI ();

		void ShowLeaderboardUI (string leaderboardID);

		void UnlockAchievement (string achievementID);

		void ReportScore (string leaderboardID, int score);

		void GetScore (string leaderboardID);

		bool IsAuthenticated ();
	}
}
