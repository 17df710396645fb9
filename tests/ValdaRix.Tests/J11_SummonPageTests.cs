/*
 * Drives the summon page through its buttons after starting the outgame UI. A summon drawn before
 * the page opens must show as the first owned card, and an equip slot does nothing until a summon
 * is picked in the detail popup. Equipping then moves between slots, the popup's level-up spends
 * added cards, and the cheat gacha adds exactly one card that the page shows.
 */
using System.Collections.Generic;
using System.Linq;
using ValdaRix.Common;
using ValdaRix.UI;
using Xunit;

namespace ValdaRix.Tests
{
    public class J11_SummonPageTests
    {
        [Fact]
        public void CheatGachaListsTheSummonDetailPopupEquipsMovesAndLevelsItUp()
        {
            var ui = Outgame.Start();
            var page = ui.Page_Summon.Contents;
            UserData.Gacha(E_ItemType.Summon); // drawn while the page is closed
            Outgame.Click(Outgame.Button(ui.Menu, "BTN_Summons"));
            var summon = Assert.Single(UserData.Summon.OwnList);
            var ownCards = page.GetComponentsInChildren<ItemCard>();
            // Own_0 is the card of the first owned summon; its Id matching the drawn one shows
            // that opening the page read the draw made earlier.
            var card = System.Array.Find(ownCards, c => c.name == "Own_0");
            Assert.Equal(summon.Id, card.Id);
            var slot = (ItemCard_Equipped)System.Array.Find(ownCards, c => c.name == "Equipped_1");
            Outgame.Click(slot.BTN_ItemCard); // no summon picked yet
            // The slot click equips nothing, and all three entries of EquipList stay empty
            // strings.
            Assert.Equal(new List<string> { "", "", "" }, UserData.Summon.EquipList);
            Outgame.Click(card.BTN_ItemCard);
            var popup = ui.SummonDetailPopup.Contents;
            Assert.True(popup.gameObject.activeInHierarchy);

            Outgame.Click(Outgame.Button(popup, "BTN_Equip"));
            Assert.False(ui.SummonDetailPopup.gameObject.activeSelf);
            Outgame.Click(slot.BTN_ItemCard);
            Assert.Equal(summon.Id, UserData.Summon.EquipList[1]);
            Assert.True(slot.VisibleFocusingArrow);
            // EquipSummonAt(2) moves the same summon out of slot 1 instead of copying it, so slot
            // 1 is empty again.
            page.EquipSummonAt(2);
            Assert.Equal(new List<string> { "", "", summon.Id }, UserData.Summon.EquipList);

            // Adding exactly the next requirement lets BTN_LevelUp succeed once, raising Level to
            // 2.
            UserData.AddSummonCard(summon.Id, UserData.GetSummonNextLevelUpRequireAmount(summon.Id));
            Outgame.Click(card.BTN_ItemCard);
            Outgame.Click(Outgame.Button(popup, "BTN_LevelUp"));
            Assert.Equal(2, summon.Level);
            Outgame.Click(Outgame.Button(popup, "BTN_X"));
            Assert.False(ui.SummonDetailPopup.gameObject.activeSelf);

            int count = summon.Count;
            Outgame.Click(Outgame.Button(page, "BTN_Cheat_Gacha"));
            // The total over every owned summon grows by one whichever summon is drawn, and every
            // owned id must then have a card on the page.
            Assert.Equal(count + 1, UserData.Summon.OwnList.Sum(s => s.Count));
            Assert.All(UserData.Summon.OwnList, s => Assert.Contains(ownCards, c => c.Id == s.Id));
        }
    }
}
