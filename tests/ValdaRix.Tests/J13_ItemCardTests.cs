/*
 * Sets one weapon-page ItemCard to each item type in turn. It checks the frame color against
 * Config's rarity color and the amount text. It also checks which detail popup the card's button
 * opens: SummonDetailPopup for summons, WeaponDetailPopup for every other type.
 */
using Lanlezo.Statics;
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.UI;
using ValdaRix.Common;
using ValdaRix.UI;
using Xunit;

namespace ValdaRix.Tests
{
    public class J13_ItemCardTests
    {
        [Fact]
        public void CardsShowRarityAndAmountAndOpenTheirDetailPopup()
        {
            var ui = Outgame.Start();
            string summonId = LocalDataManager.SummonInfoList[0].key;
            UserData.AddSummonCard(summonId, 3);
            var weapon = LocalDataManager.GetWeaponInfo(WeaponInfo.W_R_SG);
            UserData.AddWeaponCard(weapon.key, 2);
            Outgame.Click(Outgame.Button(ui.Menu, "BTN_Weapons"));
            var card = ui.Page_Weapon.Contents.transform.Find("Own_0").GetComponent<ItemCard>();

            foreach (var (type, id, amount, rarity) in new[] { (E_ItemType.Gold, "Gold", 500, E_Rarity.Normal),
                (E_ItemType.Gem, "Gem", 7, E_Rarity.Normal), (E_ItemType.Weapon, weapon.key, 2, (E_Rarity)weapon.Rarity),
                (E_ItemType.Summon, summonId, 3, E_Rarity.Normal) })
            {
                card.SetInfo(type, id, amount);
                // Config gives the rarity color as an HTML color string; parsing it yields the
                // Color the frame must equal exactly.
                ColorUtility.TryParseHtmlString(Config.GetRarityColor(rarity), out Color color);
                Assert.Equal(color, Outgame.Part<Image>(card, "IMG_Frame").color);
                Assert.Equal(amount.ToString(), Outgame.Text(card, "TMP_Amount"));

                Outgame.Click(card.BTN_ItemCard);
                BasePopup popup = type == E_ItemType.Summon ? ui.SummonDetailPopup : ui.WeaponDetailPopup;
                Assert.True(popup.gameObject.activeSelf);
                // For Gold and Gem, compared by enum order, the id is read from TMP_Name of
                // WeaponDetailPopup; other types compare the Id of the first ItemCard inside the
                // popup.
                string shown = type <= E_ItemType.Gem ? Outgame.Text(ui.WeaponDetailPopup.Contents, "TMP_Name") : popup.GetComponentInChildren<ItemCard>().Id;
                Assert.Equal(id, shown);
                // Closed so that each pass starts with no popup open.
                popup.Close();
            }
        }
    }
}
