using ValdaRix.Common;
using ValdaRix.Common.Tables;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Event_SuperOdd;
using WeaponOwnInfo = ValdaRix.Common.UserData.WeaponOwnInfo;
namespace ValdaRix.UI
{
    public class WeaponDetailPopup_Contents : WeaponDetailPopup_Contents_Base
    {
        public void Pop(WeaponOwnInfo WeaponOwnInfo, BasePopup hostPopup)
        {
            this._CurOwnInfo = WeaponOwnInfo;
            this._hostPopup = hostPopup;
            this.SetInfo(WeaponOwnInfo);
            this.BTN_Equip.interactable = (WeaponOwnInfo.IsLocked == false);
            IMG_RedDot_Equip.gameObject.SetActive(WeaponOwnInfo.IsLocked == false);
            bool flag = ((WeaponOwnInfo.Instance.curCount >= WeaponOwnInfo.NeedCount) && (WeaponOwnInfo.Instance.level <= Singleton<TableMetaInfo>.Inst.NativeDataMaxLevel))&& WeaponOwnInfo.IsLocked;
                
            IMG_RedDot_LevelUp.gameObject.SetActive(flag);
            BTN_LevelUp.gameObject.SetActive(flag);
        }

        public void Close()
        {
            this._hostPopup.Close();
        }

        public void SetInfo(WeaponOwnInfo weaponOwnInfo)
        {
            this._WeaponItemCard.SetItem(weaponOwnInfo);
        }

        public override void OnButtonEvent(Button button)
        {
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
                if (_CurOwnInfo.Instance.level < global::Singleton<TableMetaInfo>.Inst.NativeDataMaxLevel)
                {
                    _CurOwnInfo.DecCountInfo(_CurOwnInfo.NeedCount);
                    _CurOwnInfo.Instance.level += 1;
                    _CurOwnInfo.Instance.curCount = 0;
                    _CurOwnInfo.NeedCount = (int)global::Singleton<TableMetaInfo>.Inst.GetWeaponInfo(this._CurOwnInfo.Instance.type)
                        .reinforceCostList.
                        dictionary[this._CurOwnInfo.Instance.level].count;

                }
                
                LocalSaveManager.Inst.SaveToFileAsync();
                _CurOwnInfo = ValdaRix.UserData.Instance.GetWeaponInfoForType(_CurOwnInfo.Instance.type);
                Detail_WeaponPopup.RefreshCurrentWeaponInfo(_CurOwnInfo);
                GameUI.Inst.myPageWeapon.UpdateEquipList();
                GameUI.Inst.myPageWeapon.UpdateOwnList();
                if (_CurOwnInfo.Instance.level >= global::Singleton<TableMetaInfo>.Inst.NativeDataMaxLevel)
                {
                    _CurOwnInfo.DecCountInfo(_CurOwnInfo.Instance.curCount);
                }
                SetInfo(_CurOwnInfo);
                return;
            }
        }

        [SerializeField]
        private ItemCard _WeaponItemCard;
        
        private WeaponOwnInfo _CurOwnInfo;
        
        private BasePopup _hostPopup;
    }
}
