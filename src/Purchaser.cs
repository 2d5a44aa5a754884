using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static so the connection survives scene loads; a Purchaser created later skips
    /// initialization once these are set.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    /// <summary>
    /// Needed for store-specific calls such as the Apple restore; OnInitialized sets it together
    /// with the controller.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.



    /// <summary>
    /// Each ID must exactly match the product ID set up in the store, the literal compared in
    /// ProcessPurchase and the buttons' IDPurchase. Renaming one without the others leaves that
    /// cannon ungranted.
    /// </summary>
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumableCAm = "cannon_ambar";
    public static string kProductIDNonConsumableCGl = "cannon_glass";
    public static string kProductIDNonConsumableCSk = "cannon_skull";
    public static string kProductIDNonConsumableCSk1 = "cannon_skull1";
    public static string kProductIDNonConsumableCFa = "cannon_fantasy";
    public static string kProductIDNonConsumableCLe = "cannon_leaves";
    public static string kProductIDNonConsumableCSp = "cannon_spears";
    public static string kProductIDNonConsumableCMo = "cannon_mud";
    public static string kProductIDNonConsumableCMu = "cannon_muscle";
    public static string kProductIDNonConsumableCRu = "cannon_rusty";
    public static string kProductIDNonConsumableCPa = "cannon_palm";
    public static string kProductIDNonConsumableCSt = "cannon_stone";
    public static string kProductIDNonConsumableCPi = "cannon_pirate";
    public static string kProductIDNonConsumableCSn = "cannon_snake";
    public static string kProductIDNonConsumableCSte = "cannon_steampunk";
    public static string kProductIDNonConsumableCTo = "cannon_totem";
    public static string kProductIDNonConsumableCTow = "cannon_tower";
    public static string kProductIDNonConsumableCTr = "cannon_tribal";
    public static string kProductIDNonConsumableCWa = "cannon_watermelon";
    public static string kProductIDNonConsumableCVo = "cannon_volcano";
    /// <summary>
    /// This is only the general ID; on the App Store and Google Play, the store-specific IDs mapped
    /// in InitializePurchasing are used.
    /// </summary>
    public static string kProductIDSubscription = "subscription";

    /// <summary>
    /// Private because only InitializePurchasing maps them to their stores.
    /// </summary>
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    /// <summary>
    /// Filled at runtime by BuyProductTransform; ProcessPurchase grants only to buttons held here.
    /// </summary>
    [HideInInspector]
    public List<Transform> lista;

    /// <summary>
    /// The last transform passed to a buy; it is cleared when a purchase fails.
    /// </summary>
    private Transform productoT;

    /// <summary>
    /// This checks only the controller, while IsInitialized also needs the extension provider;
    /// OnInitialized sets both.
    /// </summary>
    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Registers every product and starts asynchronous setup. Returns at once when already
    /// connected, so repeated calls do not register products again. Until OnInitialized fires,
    /// BuyProductID rejects purchases.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(kProductIDConsumable, ProductType.Consumable);
        // Continue adding the non-consumable products.
        builder.AddProduct(kProductIDNonConsumableCAm, ProductType.NonConsumable);
        // Registration order has no effect; cannon_leaves is out of field order. Every ID handled
        // in ProcessPurchase must be registered here, or WithID finds no product.
        builder.AddProduct(kProductIDNonConsumableCGl, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCSk, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCSk1, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCFa, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCSp, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCMo, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCMu, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCRu, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCPa, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCLe, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCPi, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCSn, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCSt, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCSte, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCTo, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCTow, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCTr, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCWa, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumableCVo, ProductType.NonConsumable);

        // And finish adding the subscription product, which uses store-specific IDs.
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs()
            {
                { kProductNameAppleSubscription, AppleAppStore.Name },
                { kProductNameGooglePlaySubscription, GooglePlay.Name },
            });

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Only OnInitialized assigns these, and it sets both.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// The consumable matches no branch in ProcessPurchase, so a completed purchase grants nothing
    /// in this class.
    /// </summary>
    public void BuyConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }


    public void BuyNonConsumable()
    {

    }

    /// <summary>
    /// Sold under different store-specific IDs per platform, as mapped in InitializePurchasing.
    /// </summary>
    public void BuySubscription()
    {
        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDSubscription);
    }

    /// <summary>
    /// The transform needs a CraftButton whose IDPurchase is a registered product ID. It is kept in
    /// lista before buying so that the later ProcessPurchase callback can find it. Adding the same
    /// transform twice is skipped.
    /// </summary>
    public void BuyProductTransform(Transform product)
    {
        productoT = product;
        // ProcessPurchase grants the cannon to the buttons in lista.
        if (!lista.Contains(product)) lista.Add(product);
        // Without a CraftButton on the transform, this line throws before any purchase starts.
        BuyProductID(product.GetComponent<CraftButton>().IDPurchase);
    }

    /// <summary>
    /// Failures before the store is reached are only logged, and the caller gets no signal. Results
    /// arrive later through ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    public void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                // definition.id is the general ID, not the store-specific ID that OnPurchaseFailed
                // logs.
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            // Restoring needs the Apple extension, which exists only after initialization.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// Only logs. The static references stay null, so every buy logs "not initialized" until
    /// another Purchaser's Start calls InitializePurchasing again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Grants by exact ordinal ID to every button in lista with a matching IDPurchase. Callbacks
    /// reach the instance passed to Initialize, so that instance's lista is the one scanned.
    /// Restored purchases also arrive here: on Apple after RestorePurchases, and on Google Play
    /// during initialization. A purchase whose button is not in lista at that moment grants
    /// nothing. Complete is returned for every ID, matched or not, so the store does not deliver
    /// that purchase again; any grant must finish before the return.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A non-consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, "cannon_ambar", StringComparison.Ordinal))
        {
            // Every branch repeats the same steps, and only the ID literal differs. That literal
            // must equal both the registered constant and the button's IDPurchase.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                // lista holds no duplicates, but each of several buttons sharing one IDPurchase is
                // granted.
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_ambar")
                {
                    // CraftProcces runs synchronously, before Complete is returned to the store.
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        // Or ... a non-consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_glass", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_glass")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_skull", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_skull")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_skull1", StringComparison.Ordinal))
        {
            // cannon_skull1 gets its own branch; ordinal equality never confuses it with
            // cannon_skull.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_skull1")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_fantasy", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_fantasy")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_leaves", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_leaves")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_spears", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_spears")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_mud", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_mud")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_muscle", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_muscle")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_rusty", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_rusty")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_palm", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_palm")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_stone", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_stone")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_pirate", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_pirate")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_snake", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_snake")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_steampunk", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_steampunk")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_totem", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_totem")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_tower", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_tower")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_tribal", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_tribal")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_watermelon", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_watermelon")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, "cannon_volcano", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The non-consumable item has been successfully purchased, grant this item to the player.
            foreach (var c in lista)
            {
                if (c.GetComponent<CraftButton>().IDPurchase == "cannon_volcano")
                {
                    c.GetComponent<CraftButton>().CraftProcces();
                }
            }
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Clears productoT but leaves the button in lista, so retrying the same product still finds
    /// it.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        productoT = null;
    }
}
