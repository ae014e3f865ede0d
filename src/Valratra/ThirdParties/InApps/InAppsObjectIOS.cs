/*
 * A purchase backend with no behaviour: every call is ignored, it always reports itself
 * uninitialized, and no delegate callback ever fires.
 */
namespace Valratra.ThirdParties.InApps {
    public class InAppsObjectIOS : InAppsObject {
		public void Init (InAppsDelegate delegateObject)
		{
		}

		public void RestorePurchases ()
		{
		}

		public void AddProduct (string productID, InApps.InAppsType inAppsType)
		{
		}

		public void BuyProduct (string productID)
		{
		}

		public bool IsInitializated ()
		{
			return false;
		}
	}
}
