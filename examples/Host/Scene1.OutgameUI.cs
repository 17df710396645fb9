// Scene 1's outgame UI as its scene file lays it out: the sound player, and under one canvas the menu bar, the top
// bar, the Upgrade/Weapon/Summon pages with their slots and item cards, the detail popups and the popup stack.
using System.Collections.Generic;
using Lanlezo.Statics;
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.UI;
using ValdaRix;
using ValdaRix.Common;
using ValdaRix.UI;

public static partial class Host
{
    /// <summary>
    /// Wires everything under the canvas, hides the pages and detail popups, and activates the
    /// canvas last. It returns the OutgameUIMain that BuildScene1_Battle takes as its outgame UI.
    /// </summary>
    public static OutgameUIMain BuildScene1_OutgameUI()
    {
        var sound = SceneBuilder.NewObject("SoundManager");
        SceneBuilder.Fill(sound.AddComponent<SoundManager>());
        sound.SetActive(true);

        var canvas = SceneBuilder.NewUI("OutgameUI");
        var main = SceneBuilder.Fill(canvas.AddComponent<OutgameUIMain>(), 3);
        Get<Button>(main.Menu, "BTN_X").gameObject.AddComponent<Image>();
        // Both arrows start hidden. TutorialManager.UpdateTutorialState later shows one of them by
        // onboarding step, and a click on either calls main.UpdateArrowClicked.
        foreach (var arrow in new[] { main.GO_TutoArrow_Upgrade, main.GO_TutoArrow_Summon })
        {
            arrow.AddComponent<Button>().onClick.AddListener(main.UpdateArrowClicked);
            arrow.SetActive(false);
        }

        var settings = SceneBuilder.NewUI("SettingsPopup", main.PopupStack.transform);
        settings.AddComponent<BasePopup>();

        // Makes one slot per E_UpgradeCategory value, named "Slot_" plus the value's name, with
        // _upgCate holding that value.
        foreach (E_UpgradeCategory category in System.Enum.GetValues(typeof(E_UpgradeCategory)))
        {
            var slot = SceneBuilder.Fill(OutgameParts.Child(main.Page_Upgrade.Contents.transform, "Slot_" + category).AddComponent<UI_UpgradeSlot>());
            Set(slot, "_upgCate", category);
        }

        // The Summon and Weapon pages each get three equipped cards and one owned card per data
        // row. The two detail popups' single cards get only their weapon and summon parts.
        OutgameParts.Cards(main.Page_Summon.Contents, "_equipSummonItemCards", "_ownSummonItemCards", E_ItemType.Summon);
        OutgameParts.Cards(main.Page_Weapon.Contents, "_equipWeaponItemCards", "_ownWeaponItemCards", E_ItemType.Weapon);
        OutgameParts.CardParts(Get<ItemCard>(main.SummonDetailPopup.Contents, "_SummonItemCard"));
        OutgameParts.CardParts(Get<ItemCard>(main.WeaponDetailPopup.Contents, "_WeaponItemCard"));

        foreach (var page in new Component[] { main.Page_Upgrade, main.Page_Weapon, main.Page_Summon, main.SummonDetailPopup, main.WeaponDetailPopup })
            page.gameObject.SetActive(false);
        canvas.SetActive(true);
        return main;
    }

    private static class OutgameParts
    {
        // The three equip slots and the owned cards of a Weapon or Summon page.
        public static void Cards(Component contents, string equipField, string ownField, E_ItemType type)
        {
            // The card lists are read from the contents' own fields and appended to, so they must
            // already exist, and a second call would add a second set.
            var equipCards = Get<List<ItemCard_Equipped>>(contents, equipField);
            for (int i = 0; i < 3; i++)
            {
                var card = CardParts(SceneBuilder.Fill(Child(contents.transform, "Equipped_" + i).AddComponent<ItemCard_Equipped>()));
                Set(card, "_index", i);
                Set(card, "_itemType", type);
                equipCards.Add(card);
            }
            var ownCards = Get<List<ItemCard>>(contents, ownField);
            // Any type other than Summon counts WeaponInfo rows. For example, 4 SummonInfo rows
            // give cards Own_0 to Own_3.
            int count = type == E_ItemType.Summon ? DataBase.GetCount<SummonInfo>() : DataBase.GetCount<WeaponInfo>();
            for (int i = 0; i < count; i++)
                ownCards.Add(CardParts(SceneBuilder.Fill(Child(contents.transform, "Own_" + i).AddComponent<ItemCard>())));
        }

        /// <summary>
        /// Every card gets both a weapon part and a summon part whatever its item type, and the
        /// card is returned so the calls above can wrap it.
        /// </summary>
        public static T CardParts<T>(T card) where T : ItemCard
        {
            Set(card, "_weaponParts", SceneBuilder.Fill(Child(card.transform, "WeaponParts").AddComponent<ItemCardParts_Weapon>()));
            Set(card, "_summonParts", SceneBuilder.Fill(Child(card.transform, "SummonParts").AddComponent<ItemCardParts_Summon>()));
            return card;
        }

        public static GameObject Child(Transform parent, string name)
        {
            var go = SceneBuilder.NewUI(name, parent);
            go.SetActive(true);
            return go;
        }
    }
}
