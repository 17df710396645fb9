using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
    public class Page_Upgrade_Contents : Page_Upgrade_Contents_Base
    {
        BasePopup _hostPopup;

        public void Init()
        {
        }

        public void Pop(BasePopup hostPopup)
        {
        }

        public void Close()
        {
        }

        void UpdateTotalPower(int power)
        {
        }
    }
}
