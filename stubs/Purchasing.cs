// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that knows the builder's products,
// answers at once, and takes no money: a purchase fails as declined unless a test has called
// StandInStore.MakeNextPurchasePaid().
namespace UnityEngine.Purchasing
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        /// <summary>
        /// Unity IAP also has Pending, which keeps a purchase open until it is confirmed; this stub
        /// has only Complete.
        /// </summary>
        Complete
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        /// <summary>
        /// Unity IAP has more reasons, among them a user cancelling; this stub only ever reports a
        /// declined payment.
        /// </summary>
        PaymentDeclined
    }

    public interface IPurchasingModule
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    // Store-specific product ids: store name -> id.
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                ids[store] = id;
            }
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return ids.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            // The modules are ignored and an empty builder is returned, while Unity IAP uses them
            // to set up its store.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Products.Add(new ProductDefinition(id, id, type));
            return this;
        }

        // The stand-in store is neither Apple's nor Google's, so the general id is its own id.
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            return AddProduct(id, type);
        }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string localizedPriceString)
        {
            this.localizedPriceString = localizedPriceString;
        }

        public string localizedPriceString { get; }
    }

    public class Product
    {
        public Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase
        {
            // Always true here, whereas in Unity IAP the store decides whether each product can be
            // bought.
            get { return true; }
        }
    }

    public class ProductCollection
    {
        private readonly List<Product> all;

        public ProductCollection(List<Product> all)
        {
            this.all = all;
        }

        // The product with that general id, or null.
        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public static class UnityPurchasing
    {
        // Answers listener.OnInitialized at once with the builder's products.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = new List<Product>();
            foreach (ProductDefinition definition in builder.Products)
            {
                products.Add(new Product(definition, new ProductMetadata(StandInStore.Price ?? "")));
            }
            var store = new StandInStore.Controller(listener, new ProductCollection(products));
            // The listener hears back before Initialize returns, whereas Unity IAP answers later,
            // once the store has replied.
            listener.OnInitialized(store, store);
        }
    }

    // What a test or the host may set on the stand-in store.
    public static class StandInStore
    {
        private static readonly object gate = new object();
        private static bool nextPurchasePaid;

        // The localizedPriceString every product gets at initialization; empty by default.
        public static string Price { get; set; } = "";

        // Makes the next purchase (only that one) paid, so it reaches ProcessPurchase.
        public static void MakeNextPurchasePaid()
        {
            lock (gate)
            {
                nextPurchasePaid = true;
            }
        }

        public static void Reset()
        {
            lock (gate)
            {
                nextPurchasePaid = false;
            }
            Price = "";
        }

        private static bool TakePaid()
        {
            lock (gate)
            {
                bool paid = nextPurchasePaid;
                nextPurchasePaid = false;
                return paid;
            }
        }

        internal sealed class Controller : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;

            public Controller(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                if (TakePaid())
                {
                    // The result of ProcessPurchase is dropped here; in Unity IAP a Pending result
                    // leaves the purchase open until it is confirmed.
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }

            public T GetExtension<T>()
            {
                if (typeof(T) == typeof(IAppleExtensions))
                {
                    return (T)(object)this;
                }
                return default(T);
            }

            // Nothing was ever bought here, so there is nothing to restore.
            public void RestoreTransactions(Action<bool> callback)
            {
                callback(false);
            }
        }
    }
}
