/*
 * A slot card in the equipped row of the weapon or summon page. A click on a slot with an
 * inspector-set index is forwarded to that page, which places its pending equip candidate there.
 * The page turns the slot's arrow on and off through VisibleFocusingArrow.
 */
using System;
using ValdaRix.Battle;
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
            if (button == this._BTN_ItemCard)
            {
                // An index of -1 marks a card not bound to a slot, so the click is ignored.
                if (this._index == -1)
                {
                    return;
                }
                var outgameUI = BattleManager.Shared.OutgameUIMain;
                // Weapons go to the weapon page, and every other item type is routed to the summon
                // page.
                if (ItemType == E_ItemType.Weapon)
                {
                    outgameUI.Page_Weapon.Contents.EquipWeaponAt(this._index);
                    return;
                }
                outgameUI.Page_Summon.Contents.EquipSummonAt(this._index);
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

        /// <summary>
        /// With no arrow assigned, the getter reports false and the setter does nothing.
        /// </summary>
        public bool VisibleFocusingArrow
        {
            get
            {
                return this._selectArrow != null && this._selectArrow.activeSelf;
            }
            set
            {
                if (this._selectArrow == null)
                {
                    return;
                }
                this._selectArrow.SetActive(value);
            }
        }
    }
}
