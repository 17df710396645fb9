// Stand-in for the platform billing store (app store / Play billing): it answers unpaid; only a test's own SetPaid call marks a product paid, until its ClearPaid.
using System;
using System.Collections.Generic;

namespace Billing
{
    public static class BillingStore
    {
        static readonly HashSet<string> _paid = new HashSet<string>();

        public static void SetPaid(string productId) => _paid.Add(productId);

        public static void ClearPaid() => _paid.Clear();

        public static void Initialize(Action<bool> callback) => callback(true);

        public static void Purchase(string productId, Action<bool> callback) => callback(_paid.Contains(productId));

        public static void Restore(Action<bool> callback) => callback(true);

        public static bool IsOwned(string productId) => _paid.Contains(productId);
    }
}
