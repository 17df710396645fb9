/*
 * Declares the inspector-assigned controls for the weapon page contents: a level-up-at-once button
 * and label, a cheat gacha button with its cost label, a title and a red-dot image.
 */
using Lanlezo.UIv2;
using System.Numerics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
    public class Page_Weapon_Contents_Base : UIBase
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
