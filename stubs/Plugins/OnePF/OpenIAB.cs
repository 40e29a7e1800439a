// Stand-in for the OnePF OpenIAB store billing plugin: a store the player has paid nothing in.
using System.Collections.Generic;

namespace OnePF
{
    public class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    /// <summary>
    /// The store answers at once, through OpenIABEventManager. Billing is supported once init has
    /// run. An inventory query lists no products (there is no store to price them) and no
    /// purchases, since nothing is paid, and every purchase fails as unpaid. A purchase exists
    /// only when a test delivers purchaseSucceededEvent itself; consuming a purchase the game
    /// holds succeeds.
    /// </summary>
    public class OpenIAB
    {
        private const int PurchaseNotPaid = 1;

        private static readonly Dictionary<string, Dictionary<string, string>> skuMap = new Dictionary<string, Dictionary<string, string>>();
        private static bool initialised;

        /// <summary>
        /// Records that the game's sku is storeSku in storeName.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku)
        {
            Dictionary<string, string> store;
            if (!skuMap.TryGetValue(storeName, out store))
            {
                store = new Dictionary<string, string>();
                skuMap.Add(storeName, store);
            }
            store[sku] = storeSku;
        }

        public static void init(Options options)
        {
            initialised = true;
            if (OpenIABEventManager.billingSupportedEvent != null)
            {
                OpenIABEventManager.billingSupportedEvent();
            }
        }

        public static void queryInventory(string[] skus)
        {
            if (!initialised)
            {
                if (OpenIABEventManager.queryInventoryFailedEvent != null)
                {
                    OpenIABEventManager.queryInventoryFailedEvent("Billing is not initialised");
                }
                return;
            }
            if (OpenIABEventManager.queryInventorySucceededEvent != null)
            {
                OpenIABEventManager.queryInventorySucceededEvent(new Inventory());
            }
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (OpenIABEventManager.purchaseFailedEvent != null)
            {
                OpenIABEventManager.purchaseFailedEvent(PurchaseNotPaid, "The purchase of " + sku + " was not paid");
            }
        }

        public static void consumeProduct(Purchase purchase)
        {
            if (purchase != null)
            {
                if (OpenIABEventManager.consumePurchaseSucceededEvent != null)
                {
                    OpenIABEventManager.consumePurchaseSucceededEvent(purchase);
                }
            }
            else if (OpenIABEventManager.consumePurchaseFailedEvent != null)
            {
                OpenIABEventManager.consumePurchaseFailedEvent("No purchase to consume");
            }
        }
    }
}
