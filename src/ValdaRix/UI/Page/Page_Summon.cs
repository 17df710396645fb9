/*
 * Popup shell for the summon page that forwards Init and Pop to its contents object. Pop shows the
 * shell first, then refreshes the contents.
 */
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ValdaRix.Common;
using ValdaRix.UI;

namespace ValdaRix.UI
{
    public class Page_Summon : BasePopup
    {
        public Page_Summon_Contents Contents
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
            this._contents.Pop();
        }

        public override void Close()
        {
            // The is-test is false only for a null reference, so base.Close runs only when no
            // contents are assigned.
            if (this._contents is UIBase)
            {
                this._contents.Close();
                return;
            }
            base.Close();
        }

        [SerializeField]
        private Page_Summon_Contents _contents;
    }
}
