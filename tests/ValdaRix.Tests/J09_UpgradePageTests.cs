/*
 * Drives the upgrade page through its buttons. A click with no gold shows a toast and leaves the
 * level at 0. A click after gold is added raises the level, updates the slot labels and lowers the
 * gold counter. Holding the button repeats the level-up over time until it is released.
 */
using System.Linq;
using UnityEngine;
using ValdaRix.Common;
using ValdaRix.UI;
using Xunit;

namespace ValdaRix.Tests
{
    public class J09_UpgradePageTests
    {
        [Fact]
        public void UpgradeClickSpendsGoldOrShowsTheShortageToast_HoldingTheButtonRepeatsTheLevelUpUntilReleased()
        {
            var ui = Outgame.Start();
            Outgame.Click(Outgame.Button(ui.Menu, "BTN_Upgrades"));
            // The slot for a category is found by its name, "Slot_" followed by the category.
            var slot = ui.Page_Upgrade.Contents.GetComponentsInChildren<UI_UpgradeSlot>().First(s => s.name == "Slot_" + E_UpgradeCategory.Offense_Damage);
            var cost = UserData.GetUpgradeCost(E_UpgradeCategory.Offense_Damage);
            Assert.Equal(cost.ToString(), Outgame.Text(slot, "TMP_CostAmount"));

            string toast = null;
            Application.logMessageReceived += (message, stack, type) => { if (message.StartsWith("Toast")) toast = message; };
            Outgame.Click(Outgame.Button(slot, "BTN_Upgrade"));
            Assert.NotNull(toast);
            Assert.Equal(0, UserData.Upgrade.GetLevel(E_UpgradeCategory.Offense_Damage));

            // Giving exactly the cost plus 5 leaves 5 gold after one upgrade, which the top gold
            // counter must show.
            UserData.AddGold(cost + 5);
            Outgame.Click(Outgame.Button(slot, "BTN_Upgrade"));
            Assert.Equal(1, UserData.Upgrade.GetLevel(E_UpgradeCategory.Offense_Damage));
            Assert.Equal("Lv.1", Outgame.Text(slot, "TMP_CurLevel"));
            Assert.Equal("5", Outgame.Text(ui.Top.GoldHud, "TMP_Value"));

            // Adds one hundred times the current cost so gold does not limit the repeats while the
            // button is held.
            UserData.AddGold(UserData.GetUpgradeCost(E_UpgradeCategory.Offense_Damage) * 100);

            // Holding for 1.05 seconds raises the level from 1 to 3.
            slot.PressingLevelUpBtn();
            EngineHost.Run(1.05f);
            Assert.Equal(3, UserData.Upgrade.GetLevel(E_UpgradeCategory.Offense_Damage));
            slot.ReleseLevelUpBtn();
            EngineHost.Run(1f);
            // After release, a further second of running adds no levels.
            Assert.Equal(3, UserData.Upgrade.GetLevel(E_UpgradeCategory.Offense_Damage));
        }
    }
}
