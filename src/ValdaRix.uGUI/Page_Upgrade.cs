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
                return null;
            }
        }

        public override void Pop() { }

        public override void Close() { }
    }
}
