/*
 * A store-free purchase backend: it keeps the delegate from Init and always reports itself
 * initialized. It ignores product registration and restore, and reports every purchase as
 * successful at once.
 */
namespace Valratra.ThirdParties.InApps {
	public class InAppsObjectEditor : InAppsObject {
        InAppsDelegate _delegateInApps;

		public void Init (InAppsDelegate delegateObject)
		{
            _delegateInApps = delegateObject;
		}

		public void RestorePurchases ()
		{
		}

		public void AddProduct (string productID, InApps.InAppsType inAppsType)
		{
		}

		public void BuyProduct (string productID)
		{
            _delegateInApps.OnPurchase(productID, true);
		}

		public bool IsInitializated ()
		{
			return true;
		}
	}
}
