/*
 * Declares the inspector-assigned upgrade button, icons and labels. UI_UpgradeSlot fills in the
 * labels and compares clicks against BTN_Upgrade.
 */
using Lanlezo.UIv2;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
    public class UI_UpgradeSlot_Base : UIBase
    {
        [SerializeField]
        protected Button BTN_Upgrade;

        [SerializeField]
        protected Image IMG_TitleIcon;

        [SerializeField]
        protected Image IMG_CostItem;

        [SerializeField]
        protected TextMeshProUGUI TMP_Title;

        [SerializeField]
        protected TextMeshProUGUI TMP_Effect;

        [SerializeField]
        protected TextMeshProUGUI TMP_CostAmount;

        [SerializeField]
        protected TextMeshProUGUI TMP_CurLevel;
    }
}
