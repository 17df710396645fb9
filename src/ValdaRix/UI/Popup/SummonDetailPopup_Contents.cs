/*
 * Fills the summon detail view and handles its buttons. Level-up redraws this view and the summon
 * page. Equip closes the popup and starts equipping mode on the summon page, so the next tapped
 * slot takes this summon.
 */
using System;
using Lanlezo.UIv2;
using ValdaRix.Battle;
using ValdaRix.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using SummonOwnInfo = ValdaRix.Common.UserData.SummonOwnInfo;

namespace ValdaRix.UI
{
    public class SummonDetailPopup_Contents : SummonDetailPopup_Contents_Base
    {
        public void Pop(SummonOwnInfo summonOwnInfo, BasePopup hostPopup)
        {
            this._CurOwnInfo = summonOwnInfo;
            this._hostPopup = hostPopup;
            this.SetInfo(summonOwnInfo);
            // isLocked means the summon is already equipped. In that case Equip is disabled and
            // its red dot hidden. Level-up is offered only when the summon is equipped and
            // CheckSummonLevelUpAble agrees.
            bool isLocked = UserData.CheckSummonEquipped(summonOwnInfo.Id);
            this.BTN_Equip.interactable = (isLocked == false);
            IMG_RedDot_Equip.gameObject.SetActive(isLocked == false);
            bool canLevelUp = UserData.CheckSummonLevelUpAble(summonOwnInfo.Id) && isLocked;
                
            IMG_RedDot_LevelUp.gameObject.SetActive(canLevelUp);
            BTN_LevelUp.gameObject.SetActive(canLevelUp);
        }

        public void Close()
        {
            this._hostPopup.Close();
        }

        public void SetInfo(SummonOwnInfo summonOwnInfo)
        {
            this._SummonItemCard.SetInfo(E_ItemType.Summon, summonOwnInfo.Id, summonOwnInfo.Count);
        }

        public override void OnButtonEvent(Button button)
        {
            if(button == BTN_X)
            {
                Close();
                return;
            }
            if (button == BTN_LevelUp)
            {
                UserData.LevelUpSummon(_CurOwnInfo.Id, true);
                // Info is fetched again after leveling and the view is re-popped, so the level,
                // count and buttons reflect the new state.
                _CurOwnInfo = UserData.GetSummonOwnInfo(_CurOwnInfo.Id);
                Pop(_CurOwnInfo, _hostPopup);
                var pageSummon = BattleManager.Shared.OutgameUIMain.Page_Summon.Contents;
                pageSummon.UpdateEquipList();
                pageSummon.UpdateOwnList();
                Debug.Log(_CurOwnInfo.Level);
                return;
            }
            if (button == BTN_Equip)
            {    
                // The popup is closed first, then the summon page receives this summon as its
                // equip candidate.
                _hostPopup.Close();
                BattleManager.Shared.OutgameUIMain.Page_Summon.Contents.StartEquippingMode(this._CurOwnInfo);
            }
           
        }

        [SerializeField]
        private ItemCard _SummonItemCard;
        
        private SummonOwnInfo _CurOwnInfo;
        
        private BasePopup _hostPopup;
    }
}
