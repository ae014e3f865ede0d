/*
 * Callbacks reporting the sign-in outcome and loaded scores, which arrive as strings.
 */
namespace Valratra.ThirdParties.GameServices {
	public interface GameServicesDelegate {
		void OnGameServicesAuthenticated (bool success);

		void OnScoreLoaded (string score);
	}
}
