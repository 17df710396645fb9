/*
 * Holds the inspector-assigned labels for total power and the level and perk subtitles, which the
 * derived upgrade contents class fills in.
 */
using Lanlezo.UIv2;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
    public class Page_Upgrade_Contents_Base : UIBase
    {
        [SerializeField]
        protected TMPro.TextMeshProUGUI TMP_TotalPower;

        [SerializeField]
        protected TMPro.TextMeshProUGUI TMP_SubTitle_LV;

        [SerializeField]
        protected TMPro.TextMeshProUGUI TMP_SubTitle_Perk;
    }
}
