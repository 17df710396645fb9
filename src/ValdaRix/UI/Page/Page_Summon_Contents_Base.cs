/*
 * Inspector-assigned buttons, red-dot image and texts for the summon page. Page_Summon_Contents
 * reads them, for example writing the gacha price and its color into TMP_CostAmount_Cheat.
 */
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ValdaRix.UI;
using ValdaRix.Common;
using UnityEngine.Events;

namespace ValdaRix.UI
{
    public class Page_Summon_Contents_Base : UIBase
    {
        [SerializeField]
        protected Button BTN_LevelUpAtOnce;
        [SerializeField]
        protected Button BTN_Cheat_Gacha;
        [SerializeField]
        protected Image IMG_RedDot;
        [SerializeField]
        protected TextMeshProUGUI TMP_Title;
        [SerializeField]
        protected TextMeshProUGUI TMP_LevelUpAtOnce;
        [SerializeField]
        protected TextMeshProUGUI TMP_CostAmount_Cheat;
    }
}
