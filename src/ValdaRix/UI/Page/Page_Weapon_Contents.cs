/*
 * Weapon page: it fills the equipped slots and owned cards from UserData, sells a random weapon
 * for 100 gold, asks UserData to level up all available weapons at once, and puts a chosen owned
 * weapon into a slot. The selected candidate is the shared state. Init seeds it with the first
 * equipped weapon, StartEquippingMode replaces it, UpdateEquipList marks its slot with an arrow,
 * and EquipWeaponAt places it. Each change to UserData is followed by a redraw of both lists.
 */
using System.Collections.Generic;
using System.Numerics;
using Lanlezo.Core;
using ValdaRix.Common;
using UnityEngine;
using UnityEngine.UI;
using WeaponOwnInfo = ValdaRix.Common.UserData.WeaponOwnInfo;

namespace ValdaRix.UI
{
    public class Page_Weapon_Contents : Page_Weapon_Contents_Base
    {
        [SerializeField]
        private List<ItemCard_Equipped> _equipWeaponItemCards;

        [SerializeField]
        private List<ItemCard> _ownWeaponItemCards;

        private WeaponOwnInfo _curSelectedEquipCandidate;

        private const int GachaCost = 100;

        public void Init()
        {
            // EquipList needs at least one entry, or EquipList[0] throws. If no owned weapon
            // matches that id, the candidate is null and EquipWeaponAt does nothing until one is
            // chosen.
            _curSelectedEquipCandidate = UserData.Weapon.OwnList.Find(x => x.Id == UserData.Weapon.EquipList[0]);
            UpdateEquipList();
            UpdateOwnList();
            UpdateCostAvailable(UserData.Currency.Gold);
        }

        public void UpdateCostAvailable(BigInteger curGold)
        {
            TMP_CostAmount_Cheat.text = GachaCost.ToString();
            // The price turns red when gold is short, for example 99 gold against the cost of 100.
            TMP_CostAmount_Cheat.color = UtilHandler.HTMLToColor(curGold >= GachaCost ? "ffffff" : "ff0000");
        }

        public void Cheat_GetRandomWeapon()
        {
            string weaponId = LocalDataManager.GetGachaResult_Weapon().key;
            UserData.AddGold(-GachaCost);
            UserData.AddWeaponCard(weaponId, 1);
            UpdateEquipList();
            UpdateOwnList();
            Analytics.Event_UseCoin("Gold", GachaCost, E_ItemType.Weapon.ToString(), weaponId);
        }

        public void UpdateEquipList()
        {
            for (int i = 0; i < _equipWeaponItemCards.Count; i++)
            {
                // A slot past the end of EquipList, or one whose id matches no owned weapon, is
                // shown as empty.
                var equipped = i < UserData.Weapon.EquipList.Count ? UserData.Weapon.OwnList.Find(x => x.Id == UserData.Weapon.EquipList[i]) : null;
                if (equipped == null)
                    _equipWeaponItemCards[i].SetEmptyInfo(E_ItemType.Weapon);
                else
                    _equipWeaponItemCards[i].SetInfo(E_ItemType.Weapon, equipped.Id, equipped.Count);
                _equipWeaponItemCards[i].VisibleFocusingArrow = equipped != null && equipped == _curSelectedEquipCandidate;
            }
        }

        public void UpdateOwnList()
        {
            var ownList = UserData.Weapon.OwnList;
            // Stops at the shorter of the two lists, so extra owned weapons get no card and extra
            // cards keep what they showed before.
            for (int i = 0; i < ownList.Count && i < _ownWeaponItemCards.Count; i++)
                _ownWeaponItemCards[i].SetInfo(E_ItemType.Weapon, ownList[i].Id, ownList[i].Count);
        }

        public void StartEquippingMode(WeaponOwnInfo weaponOwnInfo)
        {
            _curSelectedEquipCandidate = weaponOwnInfo;
            UpdateEquipList();
        }

        public void EquipWeaponAt(int index)
        {
            // Does nothing when no weapon is selected or when the selected weapon already sits in
            // a slot.
            if (_curSelectedEquipCandidate == null || UserData.CheckWeaponEquipped(_curSelectedEquipCandidate.Id))
                return;
            UserData.EquipWeaponAt(index, _curSelectedEquipCandidate.Id);
            UpdateEquipList();
            UpdateOwnList();
        }

        public override void OnButtonEvent(Button button)
        {
            if (button == BTN_Cheat_Gacha)
            {
                Cheat_GetRandomWeapon();
                return;
            }
            if (button == BTN_LevelUpAtOnce)
            {
                UserData.LevelUpAllAvailableWeapon();
                UpdateEquipList();
                UpdateOwnList();
            }
        }
    }
}
