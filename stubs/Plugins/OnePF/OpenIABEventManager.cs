// Stand-in for the OnePF OpenIAB store billing plugin: the store's answers, delivered to the handlers the game adds.
using System;

namespace OnePF
{
    /// <summary>
    /// The answers are plain delegate fields, so that a test can itself deliver a store answer
    /// (for example a successful purchase) to the game's handlers.
    /// </summary>
    public class OpenIABEventManager
    {
        public static Action billingSupportedEvent;
        public static Action<string> billingNotSupportedEvent;
        public static Action<Inventory> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
        public static Action<Purchase> purchaseSucceededEvent;
        public static Action<int, string> purchaseFailedEvent;
        public static Action<Purchase> consumePurchaseSucceededEvent;
        public static Action<string> consumePurchaseFailedEvent;
    }
}
