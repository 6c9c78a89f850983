// Stand-in for Unity's in-app purchasing package (UnityEngine.Purchasing), NOT the real package:
// written for this project from its one caller (src/UnityIAP.cs). No store, no payments:
// UnityPurchasing.Initialize reports the configured products to the listener as available, and every
// InitiatePurchase answers unpaid (OnPurchaseFailed with PaymentDeclined), never ProcessPurchase.
// Nothing here grants a purchase; only a test's own call to
// UnityIAP.ProcessPurchase(new PurchaseEventArgs(product)) does.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }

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

    public interface IExtensionProvider { }
    public interface IPurchasingModule { }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }

        /// <summary>
        /// The type argument is dropped here, while the real ProductDefinition keeps it in its type
        /// property.
        /// </summary>
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id; storeSpecificId = id;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public bool availableToPurchase { get; internal set; }

        public Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class ProductCollection
    {
        Product[] all { get; }

        internal ProductCollection(Product[] products) { all = products; }

        /// <summary>The product with that id, or null.</summary>
        public Product WithID(string id)
        {
            foreach (Product p in all)
                if (p.definition.id == id) return p;
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        private StandardPurchasingModule() { }
        public static StandardPurchasingModule Instance() { return instance; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        private ConfigurationBuilder() { }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            // The modules are ignored and a new empty builder is returned; in the real package the
            // modules decide which store handles purchases.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = new Product[builder.definitions.Count];
            for (int i = 0; i < products.Length; i++)
                products[i] = new Product(builder.definitions[i]) { availableToPurchase = true };
            // OnInitialized runs before Initialize returns and OnInitializeFailed is never called,
            // whereas the real UnityPurchasing.Initialize reports back asynchronously once the
            // store answers.
            listener.OnInitialized(new Controller(listener, new ProductCollection(products)), new Extensions());
        }

        private class Extensions : IExtensionProvider { }

        private class Controller : IStoreController
        {
            private readonly IStoreListener listener;
            public ProductCollection products { get; }

            public Controller(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener; this.products = products;
            }

            /// <summary>Always unpaid: the payment is declined and ProcessPurchase is never called.</summary>
            public void InitiatePurchase(Product product)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
