/*
 * Contract each platform purchase backend meets, letting InApps register, buy and restore
 * products.
 */
namespace Valratra.ThirdParties.InApps {
	public interface InAppsObject {
		void Init (InAppsDelegate delegateObject);

		void RestorePurchases ();

		bool IsInitializated ();

		void AddProduct (string productID, InApps.InAppsType inAppsType);

		void BuyProduct (string productID);
	}
}
