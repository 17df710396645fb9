/*
 * Registers consumable, non-consumable and adjust ids with the payment manager, then checks three
 * things. Purchases answer false until the billing store marks the product paid. The matching
 * adjust event is logged only for a paid purchase. A restore reports the ownership of each
 * non-consumable. Log lines are captured to observe the events and the restore results.
 */
using System;
using System.Collections.Generic;
using Billing;
using Lanlezo.Core;
using UnityEngine;
using Xunit;

namespace ValdaRix.Tests
{
    public class J22_PaymentTests : IDisposable
    {
        // a product paid in a test stays paid only for that test
        public void Dispose() => BillingStore.ClearPaid();

        [Fact]
        public void PurchasesAnswerUnpaidUntilTheStoreHasThePaymentThenOwnershipIsRestored()
        {
            Game.Start();
            var log = new List<string>();
            // Every log message is collected so the adjust events and restore lines can be
            // checked.
            Application.logMessageReceived += (text, stack, type) => log.Add(text);
            PaymentManager.RegistConsumable(new[] { "gem_pack" });
            PaymentManager.RegistNonConsumable(new[] { "no_ads", "vip" });
            PaymentManager.RegistAdjustIds(new[] { "adj_gem" }, new[] { "adj_noads", "adj_vip" });
            PaymentManager.Initialize();
            Assert.True(PaymentManager.InitializedIAP);

            var answers = new List<bool>();
            PaymentManager.PurchaseConsumable(answers.Add, "gem_pack");
            PaymentManager.PurchaseNonConsumable(answers.Add, "no_ads");
            Assert.Equal(new[] { false, false }, answers);
            Assert.False(PaymentManager.HasProductID("no_ads"));
            Assert.DoesNotContain(log, l => l.Contains("event adj_"));

            BillingStore.SetPaid("gem_pack");
            BillingStore.SetPaid("no_ads");
            PaymentManager.PurchaseConsumable(answers.Add, "gem_pack");
            PaymentManager.PurchaseNonConsumable(answers.Add, "no_ads");
            Assert.Equal(new[] { false, false, true, true }, answers);
            Assert.Contains(log, l => l.Contains("event adj_gem"));
            Assert.True(PaymentManager.HasProductID("no_ads"));

            PaymentManager.Restore(answers.Add);
            // The last answer is the restore's own, and the log shows no_ads owned and vip not
            // owned.
            Assert.True(answers[^1]);
            Assert.Contains("[Iap]Restore.no_ads:True", log);
            Assert.Contains("[Iap]Restore.vip:False", log);
        }
    }
}
