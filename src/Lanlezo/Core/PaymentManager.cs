using System;
using System.Collections.Generic;
using System.Linq;
using Lanlezo.Adjust;
using UnityEngine;

namespace Lanlezo.Core
{
    public class PaymentManager
    {
        private static string[] _consumable = null;
        private static string[] _nonConsumable = null;
        private static string[] _adjust_nonConsumable = null;
        private static string[] _adjust_consumable = null;

        public static bool InitializedIAP => IapManager.IsInitialized;

        public static void RegistNonConsumable(string[] items)
        {
            Debug.Log("[Iap][RegistNonConsumable]" + items.Length);
            _nonConsumable = items;
        }

        public static void RegistConsumable(string[] items)
        {
            Debug.Log("[Iap][RegistConsumable]" + items.Length);
            _consumable = items;
        }

        public static void RegistAdjustIds(string[] consumable, string[] non_consumable)
        {
            Debug.Log("[Iap][RegistAdjustIds]" + consumable.Length + " " + non_consumable.Length);
            _adjust_consumable = consumable;
            _adjust_nonConsumable = non_consumable;
        }

        public static void Initialize()
        {
            Debug.Log("[Iap]Initialize");
            if (IapManager.IsInitialized)
            {
                return;
            }

            IapManager.Init(
                delegate (bool success)
                {
                    Debug.Log("[Iap]Initialized:" + success);
                    Debug.Log("[Iap]Consumable");
                    if (scGame.Settings.PaymentIdLogger != null) scGame.Settings.PaymentIdLogger.ShowProductIdList(_consumable, false);
                    Debug.Log("[Iap]NonConsumable");
                    if (scGame.Settings.PaymentIdLogger != null) scGame.Settings.PaymentIdLogger.ShowProductIdList(_nonConsumable, true);
                },
                _consumable,
                _nonConsumable
            );
        }

        public static void Restore(Action<bool> callback)
        {
            PrintLog("Restore", "");

            IapManager.RestorePurchases(
                (success) =>
                {
                    PrintLog("Restore." + success, "");
                    callback(success);

                    if (success)
                    {
                        PrintLog("Restore.List", "");

                        for (int i = 0, length = _nonConsumable.Length; i < length; ++i)
                        {
                            var itemID = _nonConsumable[i];
                            PrintLog("Restore." + itemID, IapManager.HasProductID(itemID).ToString());
                        }
                    }
                });
        }

        // check entitlement!
        public static bool HasProductID(string product_id)
        {
            PrintLog("HasProduct", product_id);
            return IapManager.HasProductID(product_id);
        }

        public static void PurchaseConsumable(Action<bool> callback, string product_id)
        {
            PrintLog("PurchaseConsumable", product_id);
            IapManager.BuyProductID(product_id,
                (success) => { OnComplete_Consumalbe(product_id, callback, success, success); });
        }

        // 영구 구매의 경우 구매 시도 결과보다 IAPManager의 HasProductld의 true 여부로 판단해야 한다
        public static void PurchaseNonConsumable(Action<bool> callback, string product_id)
        {
            PrintLog("PurchaseNonConsumable", product_id);
            IapManager.BuyProductID(product_id,
                (isSuccess) =>
                {
                    PrintLog("PurchaseNonConsumable", "BuyProductID.Result." + product_id + "." + isSuccess);
                    OnComplete_NonConsumalbe(product_id, callback, false, IapManager.HasProductID(product_id));
                });
        }

        private static void OnComplete_NonConsumalbe(string product_id, Action<bool> callback,
            bool isPurchased, bool validReceipt)
        {
            Debug.Log("[Iap][ResultNonConsumalbe]" + product_id + "/" + isPurchased + "/" + validReceipt);
            callback(validReceipt);
            if (scGame.Settings.PaymentIdLogger != null) scGame.Settings.PaymentIdLogger.CheckComplete(_nonConsumable, product_id,
                isPurchased, validReceipt, IapManager.GetProductPrice(product_id));

            GameTimeChecker.StopScreenHold();

            if (_adjust_nonConsumable == null)
            {
                return;
            }

            Dictionary<string, string> values = new Dictionary<string, string>();
            values.Add("transaction_id", product_id);
            values.Add("product_id", product_id);
            values.Add("product_price", GetProductPrice(product_id));
            values.Add("consumption_status", "end");

            AdjustPost.Post(values, "[Adjust][Iap]NonConsumalbe");

            if (isPurchased == false ||
                validReceipt == false) return;

            int foundIndex = -1;

            for (int i = 0, max = _nonConsumable.Length; i < max; ++i)
            {
                if (product_id == _nonConsumable[i])
                {
                    foundIndex = i;
                    break;
                }
            }

            if (foundIndex == -1)
            {
                return;
            }

            if (foundIndex >= _adjust_nonConsumable.Length)
            {
                return;
            }

#if UNITY_EDITOR
            Purchaser.PostAdjustEvent(
#else
            AdjustPost.PostEvent(
#endif
                _adjust_nonConsumable[foundIndex], null, product_id, true, "Purchaser.NonConsumalbe");
        }

        private static void OnComplete_Consumalbe(string product_id, Action<bool> callback,
            bool isPurchased, bool validReceipt)
        {
            Debug.Log("[Iap][ResultConsumalbe]" + product_id + "/" + isPurchased + "/" + validReceipt);
            callback(isPurchased);

            if (scGame.Settings.PaymentIdLogger != null) scGame.Settings.PaymentIdLogger.CheckComplete(_consumable, product_id, isPurchased,
                validReceipt, IapManager.GetProductPrice(product_id));

            GameTimeChecker.StopScreenHold();

            if (_adjust_consumable == null)
            {
                return;
            }

            scAdjust.AdjustUtil.PostIapLog("InAppPurchase", product_id, GetProductPrice(product_id));

            if (true == isPurchased)
            {
                var uuid = PlayerPrefs.GetString("SC_GOOGLE_UUID", "");
                scAdjust.AdjustUtil.PostBurger(uuid);
            }

            Debug.Log("[ADJUST]InAppPurchase\nproduct_id : " + product_id + "\nprice: " +
                      GetProductPrice(product_id));
            if (isPurchased == false ||
                validReceipt == false) return;

            int foundIndex = -1;

            for (int i = 0, max = _consumable.Length; i < max; ++i)
            {
                if (product_id == _consumable[i])
                {
                    foundIndex = i;
                    break;
                }
            }

            if (foundIndex == -1)
            {
                PrintLog("OnComplete_Consumalbe foundIndex==-1", "");
                return;
            }

            if (foundIndex >= _adjust_consumable.Length)
            {
                PrintLog("OnComplete_Consumalbe foundIndex>= Count", "");
                return;
            }

#if UNITY_EDITOR
            Purchaser.PostAdjustEvent(
#else
            AdjustPost.PostEvent(
#endif
                _adjust_consumable[foundIndex], null, product_id, true, "Purchaser");
        }

        public static string GetProductPrice(string product_id)
        {
            var ret = IapManager.GetProductPrice(product_id);
            Debug.Log("[Iap]VydiaSDK from sdk, price: " + ret + " for product_id: [" + product_id + "]");
            if (scGame.Settings.OptionLogger != null) scGame.Settings.OptionLogger.Log("[IAP]VydiaSDK from sdk, price: " + ret + " for product_id: [" + product_id + "]");
            return ret;
        }

        private static void PrintLog(string funcName, string log)
        {
            Debug.Log("[Iap]" + funcName + ":" + log);
            if (scGame.Settings.OptionLogger != null) scGame.Settings.OptionLogger.Log("[IAP]" + funcName + ":" + log);
        }
    }
}
