using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine;

namespace Valratra.ThirdParties.InApps {
	public class InAppsObjectAndroid : InAppsObject, IStoreListener {
		private InAppsDelegate inAppsDelegate;

		/// <summary>
		/// Static fields, so every Android instance shares one store connection once initialized.
		/// </summary>
		private static IStoreController m_StoreController;          // The Unity Purchasing system.
		private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

		private ConfigurationBuilder _builder;

		#region InAppsObject
		public void Init (InAppsDelegate delegateObject)
		{
			inAppsDelegate = delegateObject;
			if (m_StoreController == null) {
				// Skips a second Unity IAP start when the store has already come up through any
				// instance.
				InitializePurchasing ();
			}
		}

		/// <summary>
		/// Inicializa todos los productos del juego.
		/// </summary>
		public void InitializePurchasing ()
		{
			if (IsInitialized ()) {
				return;
			}

			// Uses the catalog gathered in _builder, so AddProduct must run first. Products added
			// after this are not registered.
			UnityPurchasing.Initialize (this, _builder);
		}

		public void RestorePurchases ()
		{
			// If Purchasing has not yet been set up ...
			if (!IsInitialized ()) {
				return;
			}
		}

		public void AddProduct (string productID, InApps.InAppsType inAppsType)
		{
			if (_builder == null) {
				_builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
			}
			// The cast relies on InAppsType matching ProductType order (Consumable 0,
			// NonConsumable 1, Subscription 2), so reordering InAppsType changes what the store
			// registers.
			_builder.AddProduct (productID, (ProductType)inAppsType);
		}

		public void BuyProduct (string productID)
		{
			// Check if IAP is initiated and works properly
			if (IsInitialized ()) {
				Product product = m_StoreController.products.WithID (productID);
				if (product != null && product.availableToPurchase) {
					m_StoreController.InitiatePurchase (product);
				}
			}
		}

		public bool IsInitializated ()
		{
			return IsInitialized ();
		}
		#endregion

		#region IStoreListener
		private bool IsInitialized ()
		{
			return m_StoreController != null && m_StoreExtensionProvider != null;
		}

		public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
		{
			m_StoreController = controller;
			m_StoreExtensionProvider = extensions;

			// Miramos si hay productos pendientes de confirmar
			foreach (var product in m_StoreController.products.all) {
				if (product != null && product.hasReceipt && IsValidReceipt (product.receipt)) {
					inAppsDelegate.OnPurchase (product.definition.id, true);
				}
			}

			inAppsDelegate.OnInitialized (true);
		}

		public void OnInitializeFailed (InitializationFailureReason error)
		{
			inAppsDelegate.OnInitialized (false);
		}

		/// <summary>
		/// Only IAPSecurityException counts as invalid. Any other exception from Validate
		/// propagates.
		/// </summary>
		private bool IsValidReceipt (string receipt)
		{
			var validator = new CrossPlatformValidator (GooglePlayTangle.Data (),
				AppleTangle.Data (), Application.identifier);
			try {
				validator.Validate (receipt);
			} catch (IAPSecurityException) {
				return false;
			}
			return true;
		}


		public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
		{
			// Only an IAPSecurityException clears this flag.
			bool validPurchase = true; // Presume valid for platforms with no R.V.

			var googlePlayTangleData = GooglePlayTangle.Data ();
			var appleTangleData = AppleTangle.Data ();

			// Prepare the validator with the secrets we prepared in the Editor
			// obfuscation window.
			var validator = new CrossPlatformValidator (googlePlayTangleData,
				appleTangleData, Application.identifier);

			try {
				// On Google Play, result has a single product ID.
				// On Apple stores, receipts contain multiple products.
				var result = validator.Validate (args.purchasedProduct.receipt);
			} catch (IAPSecurityException) {
				validPurchase = false;
			}

			if (validPurchase) {
				inAppsDelegate.OnPurchase (args.purchasedProduct.definition.id, true);
			} else {
				inAppsDelegate.OnPurchase (args.purchasedProduct.definition.id, false);
			}

			// Return a flag indicating whether this product has completely been received, or if the application needs 
			// to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and when that save is delayed.
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
		{
            // Failure reports the store-specific ID, while success paths report definition.id.
            inAppsDelegate.OnPurchase (product.definition.storeSpecificId, false);
		}
		#endregion
	}
}
