/*
 * Popup shell for weapon details. It shows itself and passes its contents either the weapon's
 * owned info or, for OpenItem, just an id, along with itself so the contents can close it.
 */
using ValdaRix.Common;
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.UI;
using WeaponOwnInfo = ValdaRix.Common.UserData.WeaponOwnInfo;

namespace ValdaRix.UI
{
    public class WeaponDetailPopup : BasePopup
    {
        public WeaponDetailPopup_Contents Contents
        {
            get
            {
                return this._contents;
            }
        }

        public void Pop(WeaponOwnInfo weaponOwnInfo)
        {
            base.Pop();
            this._contents.Pop(weaponOwnInfo, this);
        }

        public void OpenWeapon(string id)
        {
            Pop(UserData.GetWeaponOwnInfo(id));
        }

        /// <summary>
        /// Shows an id-only view with equip and level-up turned off.
        /// </summary>
        public void OpenItem(string id)
        {
            base.Pop();
            this._contents.PopItem(id, this);
        }

        public override void Close()
        {
            base.Close();
        }

        [SerializeField]
        private WeaponDetailPopup_Contents _contents;
    }
}
