/*
 * Fills the weapon detail view and handles its buttons, wired to the weapon page. PopItem gives a
 * plain id-only view with all actions turned off.
 */
using Lanlezo.UIv2;
using ValdaRix.Battle;
using ValdaRix.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using WeaponOwnInfo = ValdaRix.Common.UserData.WeaponOwnInfo;
namespace ValdaRix.UI
{
    public class WeaponDetailPopup_Contents : WeaponDetailPopup_Contents_Base
    {
        public void Pop(WeaponOwnInfo weaponOwnInfo, BasePopup hostPopup)
        {
            this._CurOwnInfo = weaponOwnInfo;
            this._hostPopup = hostPopup;
            this.SetInfo(weaponOwnInfo);
            // An equipped weapon can't be equipped again. Level-up is offered only to an equipped
            // weapon that CheckWeaponLevelUpAble allows.
            bool isLocked = UserData.CheckWeaponEquipped(weaponOwnInfo.Id);
            this.BTN_Equip.interactable = (isLocked == false);
            IMG_RedDot_Equip.gameObject.SetActive(isLocked == false);
            bool canLevelUp = UserData.CheckWeaponLevelUpAble(weaponOwnInfo.Id) && isLocked;
                
            IMG_RedDot_LevelUp.gameObject.SetActive(canLevelUp);
            BTN_LevelUp.gameObject.SetActive(canLevelUp);
        }

        public void Close()
        {
            this._hostPopup.Close();
        }

        public void SetInfo(WeaponOwnInfo weaponOwnInfo)
        {
            this._WeaponItemCard.SetInfo(E_ItemType.Weapon, weaponOwnInfo.Id, weaponOwnInfo.Count);
        }

        public void PopItem(string id, BasePopup hostPopup)
        {
            this._hostPopup = hostPopup;
            // Only the name text is set; the item card and the owned info are left as they were.
            this.TMP_Name.text = id;
            this.BTN_Equip.interactable = false;
            IMG_RedDot_Equip.gameObject.SetActive(false);
            IMG_RedDot_LevelUp.gameObject.SetActive(false);
            BTN_LevelUp.gameObject.SetActive(false);
        }

        public override void OnButtonEvent(Button button)
        {
            // Until Pop or PopItem has supplied a host popup, every click is ignored.
            if (_hostPopup == null)
            {

                return;
            }
                
            if(button == BTN_X)
            {
                Close();
                return;
            }
            if (button == BTN_LevelUp)
            {
                UserData.LevelUpWeapon(_CurOwnInfo.Id, true);
                // Re-fetching and re-popping shows the post-level-up data, then both weapon page
                // lists are redrawn.
                _CurOwnInfo = UserData.GetWeaponOwnInfo(_CurOwnInfo.Id);
                Pop(_CurOwnInfo, _hostPopup);
                var pageWeapon = BattleManager.Shared.OutgameUIMain.Page_Weapon.Contents;
                pageWeapon.UpdateEquipList();
                pageWeapon.UpdateOwnList();
                return;
            }
            if (button == BTN_Equip)
            {
                // The popup closes first, then the weapon page takes this weapon as its equip
                // candidate for the next slot tap.
                _hostPopup.Close();
                BattleManager.Shared.OutgameUIMain.Page_Weapon.Contents.StartEquippingMode(this._CurOwnInfo);
            }
        }

        [SerializeField]
        private ItemCard _WeaponItemCard;
        
        private WeaponOwnInfo _CurOwnInfo;
        
        /// <summary>
        /// Popup shut by Close and by the equip button; both Pop and PopItem set it.
        /// </summary>
        private BasePopup _hostPopup;
    }
}
