/*
 * Walks the weapon page. A card added while the page is closed gets an Own card when the page
 * opens, and the cheat gacha adds one to the card total. The detail popup then equips the weapon
 * into the Equipped_2 slot and levels it to 2 once the next requirement is added.
 */
using System.Linq;
using Lanlezo.Statics;
using ValdaRix.Common;
using ValdaRix.UI;
using Xunit;

namespace ValdaRix.Tests
{
    public class J12_WeaponPageTests
    {
        [Fact]
        public void CheatGachaAddsACardAndTheDetailPopupEquipsAndLevelsUpAWeapon()
        {
            var ui = Outgame.Start();
            var page = ui.Page_Weapon.Contents;
            string id = WeaponInfo.W_S_AR;
            UserData.AddWeaponCard(id, 1); // dropped while the page is closed
            Outgame.Click(Outgame.Button(ui.Menu, "BTN_Weapons"));
            var card = page.GetComponentsInChildren<ItemCard>().First(c => c.name.StartsWith("Own") && c.Id == id);
            int cards = UserData.Weapon.OwnList.Sum(w => w.Count);
            Outgame.Click(Outgame.Button(page, "BTN_Cheat_Gacha"));
            Assert.Equal(cards + 1, UserData.Weapon.OwnList.Sum(w => w.Count));

            // Click asserts that a button is interactable and active, so this also checks that
            // BTN_LevelUpAtOnce is available after the gacha.
            Outgame.Click(Outgame.Button(page, "BTN_LevelUpAtOnce"));
            Outgame.Click(card.BTN_ItemCard);
            var popup = ui.WeaponDetailPopup.Contents;
            Outgame.Click(Outgame.Button(popup, "BTN_Equip"));
            Assert.False(ui.WeaponDetailPopup.gameObject.activeSelf);
            // The slot click after BTN_Equip places the picked weapon; Equipped_2 is index 2 of
            // EquipList.
            Outgame.Click(page.GetComponentsInChildren<ItemCard>().First(c => c.name == "Equipped_2").BTN_ItemCard);
            Assert.Equal(id, UserData.Weapon.EquipList[2]);

            UserData.AddWeaponCard(id, UserData.GetWeaponNextLevelUpRequireAmount(id));
            Outgame.Click(card.BTN_ItemCard);
            Outgame.Click(Outgame.Button(popup, "BTN_LevelUp"));
            Assert.Equal(2, UserData.GetWeaponOwnInfo(id).Level);
        }
    }
}
