using System;
using ValdaRix.Common;
using ValdaRix.Common.Tables;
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
            this.BTN_Equip.interactable = (summonOwnInfo.IsLocked == false);
            IMG_RedDot_Equip.gameObject.SetActive(summonOwnInfo.IsLocked == false);
            bool flag = ((summonOwnInfo.SummonInfo.curCount >= summonOwnInfo.NeedCount) && (summonOwnInfo.SummonInfo.level <= Singleton<TableMetaInfo>.Inst.NativeDataMaxLevel)) &&summonOwnInfo.IsLocked;
                
            IMG_RedDot_LevelUp.gameObject.SetActive(flag);
            BTN_LevelUp.gameObject.SetActive(flag);
        }

        public void Close()
        {
            this._hostPopup.Close();
        }

        public void SetInfo(SummonOwnInfo summonOwnInfo)
        {
            this._SummonItemCard.SetItem(summonOwnInfo);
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
                if (_CurOwnInfo.SummonInfo.level < global::Singleton<TableMetaInfo>.Inst.NativeDataMaxLevel)
                {
                    _CurOwnInfo.DecCountInfo(_CurOwnInfo.NeedCount);
                    _CurOwnInfo.SummonInfo.level += 1;
                    _CurOwnInfo.SummonInfo.curCount = 0;
                    _CurOwnInfo.NeedCount = (int)global::Singleton<TableMetaInfo>.Inst.GetSummonInfo(this._CurOwnInfo.SummonInfo.type).reinforceCostList.dictionary[this._CurOwnInfo.SummonInfo.level].count;

                }
                
                ValdaRix.UserData.Instance.SaveUserData();
                _CurOwnInfo = ValdaRix.UserData.Instance.GetSummonInfoForType(_CurOwnInfo.SummonInfo.type);
                Detail_SummonCharPopup.RefreshCurrentSummonInfo(_CurOwnInfo);
                GameUI.Inst.myPageSummon.UpdateEquipList();
                GameUI.Inst.myPageSummon.UpdateOwnList();
                if (_CurOwnInfo.SummonInfo.level >= global::Singleton<TableMetaInfo>.Inst.NativeDataMaxLevel)
                {
                    _CurOwnInfo.DecCountInfo(_CurOwnInfo.SummonInfo.curCount);
                }
                SetInfo(_CurOwnInfo);
                Debug.Log(_CurOwnInfo.SummonInfo.level);
                return;
            }
            if (button == BTN_Equip)
            {    
                _hostPopup.Close();
                GameUI.Inst.myPageSummon.EquipSummonAt(this._CurOwnInfo.Index);
            }
           
        }

        [SerializeField]
        private ItemCard _SummonItemCard;
        
        private SummonOwnInfo _CurOwnInfo;
        
        private BasePopup _hostPopup;
    }
}
