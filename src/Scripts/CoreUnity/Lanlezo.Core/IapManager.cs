using System;

namespace Lanlezo.Core
{
    public class IapManager
    {
        public static void Init(Action<bool> initCallback, string[] consumable, string[] nonConsumable)
        {
        }

        public static bool IsInitialized
        {
            get { return true; }
        }

        public static void BuyProductID(string productId, Action<bool> purchaseCallback)
        {
        }

        public static void RestorePurchases(Action<bool> restoreCallback)
        {
        }

        public static bool HasProductID(string productId)
        {
            return false;
        }

        public static string GetProductPrice(string productId)
        {
            return String.Empty;
        }
    }
}
