/*
 * Popup shell for the weapon page. Init is forwarded to the serialized contents, while opening and
 * closing are left to the base popup, and the contents are exposed read-only.
 */
using Lanlezo.UIv2;
using UnityEngine;

namespace ValdaRix.UI
{
    public class Page_Weapon : BasePopup
    {
        [SerializeField]
        Page_Weapon_Contents _contents;

        public Page_Weapon_Contents Contents
        {
            get
            {
                return this._contents;
            }
        }

        public override void Init()
        {
            this._contents.Init();
        }

        public override void Pop()
        {
            base.Pop();
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
