/*
 * Popup shell for the upgrade page. Init is forwarded to the serialized contents, and once the
 * base popup opens, Pop hands this popup to the contents so they can close it later.
 */
using Lanlezo.UIv2;
using UnityEngine;

namespace ValdaRix.UI
{
    public class Page_Upgrade : BasePopup
    {
        [SerializeField]
        Page_Upgrade_Contents _contents;

        public Page_Upgrade_Contents Contents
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
            // Runs after base.Pop so the contents only receive the host once the popup is open.
            this._contents.Pop(this);
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
