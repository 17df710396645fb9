/*
 * Forwards purchase, restore and ownership queries to BillingStore through static calls. It caches
 * whether initialization succeeded so callers can check it later.
 */
using System;
using Billing;

namespace Lanlezo.Core
{
    public class IapManager
    {
        static bool _initialized;

        public static void Init(Action<bool> initCallback, string[] consumable, string[] nonConsumable)
        {
            BillingStore.Initialize(success =>
            {
                // Stored before the callback runs, so the callback can already read IsInitialized.
                _initialized = success;
                initCallback(success);
            });
        }

        public static bool IsInitialized
        {
            get { return _initialized; }
        }

        public static void BuyProductID(string productId, Action<bool> purchaseCallback)
        {
            BillingStore.Purchase(productId, purchaseCallback);
        }

        public static void RestorePurchases(Action<bool> restoreCallback)
        {
            BillingStore.Restore(restoreCallback);
        }

        public static bool HasProductID(string productId)
        {
            return BillingStore.IsOwned(productId);
        }

        public static string GetProductPrice(string productId)
        {
            return String.Empty;
        }
    }
}
