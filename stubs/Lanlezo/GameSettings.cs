// Stand-in for the maker's SDK settings loggers (scGame.Settings: PaymentIdLogger, OptionLogger) and GameTimeChecker's screen hold; they write to Debug.
using UnityEngine;

namespace Lanlezo
{
    public class GameSettings
    {
        public PaymentIdLogger PaymentIdLogger { get; } = new PaymentIdLogger();
        public OptionLogger OptionLogger { get; } = new OptionLogger();
    }

    public class PaymentIdLogger
    {
        public void ShowProductIdList(string[] productIds, bool nonConsumable)
        {
            Debug.Log("[PaymentId]" + (nonConsumable ? "NonConsumable" : "Consumable") + ":" + string.Join(",", productIds ?? new string[0]));
        }

        public void CheckComplete(string[] productIds, string productId, bool isPurchased, bool validReceipt, string price)
        {
            bool known = productIds != null && System.Array.IndexOf(productIds, productId) >= 0;
            Debug.Log("[PaymentId]" + productId + (known ? "" : " (not registered)") + " purchased:" + isPurchased + " receipt:" + validReceipt + " price:" + price);
        }
    }

    public class OptionLogger
    {
        public void Log(string message) => Debug.Log("[Option]" + message);
    }

    public static class GameTimeChecker
    {
        public static void StopScreenHold() => Debug.Log("[GameTimeChecker]screen hold released");
    }
}
