// Stand-in for Unity IAP: a store in memory that answers at once and declines every payment.
// Only a test's own call (UnityPurchasing.PaymentsAccepted, internal) may make it accept one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        PaymentDeclined,
        Unknown
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public class ProductCollection
    {
        internal Product[] products;

        public Product[] all { get { return products; } }

        public Product WithID(string id)
        {
            return products.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        /// <summary>
        /// Fixed at true here; in Unity it tells whether the store fetched the product.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string receipt { get; internal set; }
        public bool hasReceipt { get { return receipt != null; } }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Set by a test alone; nothing else reaches it.
        /// </summary>
        internal static bool PaymentsAccepted;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            Product[] products = builder.products.Select(d => new Product { definition = d }).ToArray();
            listener.OnInitialized(new StoreController(listener, products), new StoreExtensions());
        }

        class StoreExtensions : IExtensionProvider
        {
        }

        class StoreController : IStoreController
        {
            readonly IStoreListener _listener;

            public StoreController(IStoreListener listener, Product[] products)
            {
                _listener = listener;
                this.products = new ProductCollection { products = products };
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                if (!PaymentsAccepted)
                {
                    Debug.Log("[store] payment for " + product.definition.id + " declined");
                    _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                Debug.Log("[store] payment for " + product.definition.id + " accepted");
                // The receipt is a space-separated triple of store, application identifier and
                // product id, which CrossPlatformValidator.Validate splits again; Unity's receipt
                // is a JSON document.
                product.receipt = "GooglePlay " + Application.identifier + " " + product.definition.id;
                // The returned result is ignored, so Pending does not hold the purchase open the
                // way Unity does until ConfirmPendingPurchase.
                _listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
    }

    public class IAPSecurityException : Exception
    {
    }

    /// <summary>
    /// Accepts only a receipt of this store for its own application identifier.
    /// </summary>
    public class CrossPlatformValidator
    {
        readonly string _appBundleId;

        /// <summary>
        /// Both keys are ignored and no signature is checked; Unity's validator verifies the
        /// receipt's signature with them.
        /// </summary>
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
            _appBundleId = appBundleId;
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            string[] parts = (unityIAPReceipt ?? "").Split(' ');
            if (parts.Length != 3 || parts[0] != "GooglePlay" || parts[1] != _appBundleId)
                throw new IAPSecurityException();
            return new IPurchaseReceipt[] { new Receipt { productID = parts[2] } };
        }

        class Receipt : IPurchaseReceipt
        {
            public string productID { get; set; }
        }
    }

    public static class GooglePlayTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }

    public static class AppleTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }
}
