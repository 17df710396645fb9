using System;
using ValdaRix.Common;
using ValdaRix.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace ValdaRix.UI
{
    public class ItemCard_Equipped : ItemCard
    {
        private void Start()
        {
        }

        public override void OnButtonEvent(Button button)
        {
            if (button == this._btnSelf)
            {
                if (this._index == -1)
                {
                    global::UnityEngine.Object sortationPopup = global::Singleton<PopupSortation>.Inst.Pop();
                    if (sortationPopup != null)
                    {
                        (sortationPopup as Popup_Sortation).curItemType = ItemType.Summon;
                        
                    }
                    else
                    {
                        UnityEngine.Object openedPopup = Singleton<PopupSortation>.Inst.OpenPopup(ItemType.Summon , 0);
                        (openedPopup as Popup_Sortation).curItemType = ItemType.Summon;
                        
                    }
                    return;
                }
                GameUI.Inst.myPageSummon.EquipSummonAt(this._index);
            }
        }

        [SerializeField]
        private int _index;
        
      
        [SerializeField]
        private GameObject _selectArrow;
        

        public int Index
        {
            get
            {
                return this._index;
            }
        }

        public GameObject SelectArrow
        {
            get
            {
                return this._selectArrow;
            }
        }

        public bool VisibleFocusingArrow
        {
            get
            {
                GameObject selectArrow = this._selectArrow;
                return selectArrow != null && selectArrow.activeSelf;
            }
            set
            {
                GameObject selectArrow = this._selectArrow;
                if (selectArrow == null)
                {
                    return;
                }
                selectArrow.SetActive(value && !this._badge.IsRedDotVisible);
            }
        }
    }
}
