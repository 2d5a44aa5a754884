// Stand-ins for the outside services the game talks to, none of which can be had here:
// - Social (achievements, leaderboard), as Unity's local platform: sign-in succeeds, every report
//   succeeds and is kept in a list the host can read.
// - Advertisements, as Unity Ads in test mode: "rewardedVideo" is ready and Show plays nothing and
//   reports Finished (a test may set the next result).
// - Purchasing (billing): Initialize hands the listener a controller with the builder's products;
//   a purchase answers unpaid (PaymentDeclined) unless a test's own call marked that product paid.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                if (callback != null) callback(true);
            }
        }

        static LocalUser user = new LocalUser();
        // What was reported, in order: (achievement id, progress) and (leaderboard id, score).
        public static readonly List<(string id, double progress)> Progress = new List<(string, double)>();
        public static readonly List<(string board, long score)> Scores = new List<(string, long)>();

        public static ILocalUser localUser
        {
            get { return user; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Progress.Add((achievementID, progress));
            if (callback != null) callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Scores.Add((board, score));
            if (callback != null) callback(true);
        }

        internal static void Clear()
        {
            user = new LocalUser();
            Progress.Clear();
            Scores.Clear();
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed, Skipped, Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // What the next Show reports; a test may set it to Skipped or Failed.
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return placementId == "rewardedVideo";
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = IsReady(placementId) ? nextResult : ShowResult.Failed;
            nextResult = ShowResult.Finished;
            // The result callback runs before Show returns; with Unity Ads it comes only after the
            // ad has played, so code placed after Show already sees the result here.
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable, NonConsumable, Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IPurchasingModule
    {
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    // Store-specific product ids: { id, store name }.
    public class IDs : IEnumerable
    {
        internal readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, string store)
        {
            byStore[store] = id;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return byStore.GetEnumerator();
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
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            return AddProduct(id, type, null);
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeId = id;
            if (storeIDs != null && storeIDs.byStore.TryGetValue(GooglePlay.Name, out string forStore)) storeId = forStore;
            products.Add(new ProductDefinition { id = id, storeSpecificId = storeId });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        internal static readonly HashSet<string> paid = new HashSet<string>();

        // For a test's own call only: the store will take payment for this product.
        public static void MarkPaid(string productId)
        {
            paid.Add(productId);
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store(listener);
            foreach (ProductDefinition d in builder.products)
            {
                store.products.all.Add(new Product { definition = d, availableToPurchase = true });
            }
            // The listener gets OnInitialized before Initialize returns, with one object serving
            // as both controller and extension provider; Unity's IAP answers later, once the store
            // replies.
            listener.OnInitialized(store, store);
        }

        sealed class Store : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();

            public Store(IStoreListener listener)
            {
                this.listener = listener;
            }

            public void InitiatePurchase(Product product)
            {
                if (paid.Contains(product.definition.id))
                {
                    // ProcessPurchase runs before InitiatePurchase returns and its result is not
                    // read; Unity's IAP calls it later, after the store answers.
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return default(T);
            }
        }
    }
}
