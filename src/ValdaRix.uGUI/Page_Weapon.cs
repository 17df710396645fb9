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
                return null;
            }
        }

        public override void Pop() { }

        public override void Close() { }
    }
}
