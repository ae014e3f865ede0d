/*
 * Callbacks through which a purchase backend reports its setup outcome and each purchase result.
 */
namespace Valratra.ThirdParties.InApps {
	public interface InAppsDelegate {
		void OnInitialized (bool success);

		void OnPurchase (string productID, bool success);
	}
}
