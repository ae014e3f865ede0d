/*
 * A static front over a single platform purchase backend. AddProduct creates the one InApps
 * instance on first use, and the instance creates its backend through InAppsFactory. The other
 * static calls forward to that instance. Until it exists they do nothing, and IsInitialized
 * returns false.
 */
namespace Valratra.ThirdParties.InApps {
    public class InApps {
		private static InApps instance;
		private InAppsObject inApps;

		public static InApps Instance {
			get {
				return instance;
			}
		}

		public enum InAppsType {
			Consumable,
			NonConsumable,
			Subscription
		}

		#region InApps Api
		/// <summary>
		/// Does nothing unless AddProduct has already created the instance, so products must be
		/// added before this is called.
		/// </summary>
		public static void InitInApps (InAppsDelegate delegateObject)
		{
			if (instance != null) {
				instance.Init (delegateObject);
			}
		}

		public static void RestorePurchases ()
		{
			if (instance != null) {
				instance.RestoreInAppsPurchases ();
			}
		}

		public static bool IsInitialized ()
		{
			if (instance != null) {
				return instance.IsInitializated ();
			}
			return false;
		}

		public static void AddProduct (string productID, InAppsType inAppsType)
		{
			if (instance == null) {
				instance = new InApps ();
			}
			instance.AddInAppsProduct (productID, inAppsType);
		}

		public static void BuyProduct (string productID)
		{
			if (instance != null) {
				instance.BuyInAppsProduct (productID);
			}
		}

		#endregion

		#region Private methods
		/// <summary>
		/// When AddProduct has already built the backend, the delegate is passed on to it. For
		/// example, in the editor the InAppsObjectEditor keeps it and reports BuyProduct results
		/// through it.
		/// </summary>
		private void Init (InAppsDelegate delegateObject)
		{
			if(inApps == null){			//Init de forma tardía bajo demanda.
				inApps = InAppsFactory.InitInAppsObject();
			}else{
				inApps.Init(delegateObject);
			}
		}

		private void RestoreInAppsPurchases ()
		{
			inApps.RestorePurchases ();
		}

		private bool IsInitializated ()
		{
			return inApps.IsInitializated ();
		}

		/// <summary>
		/// Where InAppsFactory returns null, the instance is dropped. Later static calls then do
		/// nothing, IsInitialized reports false, and the next AddProduct starts again from scratch.
		/// </summary>
		private void AddInAppsProduct (string productID, InAppsType inAppsType)
		{
			if(inApps == null){						//Add product antes del Init
				inApps = InAppsFactory.InitInAppsObject();
			}
			// A platform without a backend leaves the front uninitialised.
			if(inApps == null){
				instance = null;
				return;
			}
			inApps.AddProduct (productID, inAppsType);
		}

		private void BuyInAppsProduct (string productID)
		{
			inApps.BuyProduct (productID);
		}

		#endregion
    }
}
