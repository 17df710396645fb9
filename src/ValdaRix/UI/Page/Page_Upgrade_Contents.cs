/*
 * Shows the player's total power on the upgrade page. Init subscribes to power changes, and Pop
 * stores the host popup so that Close can dismiss it.
 */
using Lanlezo.UIv2;
using ValdaRix.Common;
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
            UserData.OnChangedTotalPower.AddListener(UpdateTotalPower);
            // Fills the label right away instead of waiting for the first change event.
            UpdateTotalPower(UserData.TotalPower.ToInt());
        }

        public void Pop(BasePopup hostPopup)
        {
            _hostPopup = hostPopup;
        }

        public void Close()
        {
            // Needs Pop to have run first, because _hostPopup is set only there.
            _hostPopup.Close();
        }

        void UpdateTotalPower(int power)
        {
            TMP_TotalPower.text = power.ToString();
        }
    }
}
