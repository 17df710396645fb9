/*
 * Inspector-bound widgets of the summon detail view. SummonDetailPopup_Contents toggles the equip
 * and level-up buttons and their red dots, and fills the item card.
 */
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using ValdaRix.UI;
using ValdaRix.Common;

namespace ValdaRix.UI
{
    public class SummonDetailPopup_Contents_Base : UIBase
    {
        /// <summary>
        /// Made non-interactable once the summon is equipped.
        /// </summary>
        [SerializeField]
        protected Button BTN_Equip;
        /// <summary>
        /// Its GameObject is hidden, not just disabled, when level-up is not offered.
        /// </summary>
        [SerializeField]
        protected Button BTN_LevelUp;
        [SerializeField]
        protected Button BTN_X;
        [SerializeField]
        protected Image IMG_CountFill;
        [SerializeField]
        protected Image IMG_SkillIcon;
        /// <summary>
        /// Shown only while the summon is not yet equipped.
        /// </summary>
        [SerializeField]
        protected Image IMG_RedDot_Equip;
        [SerializeField]
        protected Image IMG_RedDot_LevelUp;
        [SerializeField]
        protected TextMeshProUGUI TMP_Name;
        [SerializeField]
        protected TextMeshProUGUI TMP_Rarity;
        [SerializeField]
        protected TextMeshProUGUI TMP_Level;
        [SerializeField]
        protected TextMeshProUGUI TMP_Count;
        [SerializeField]
        protected TextMeshProUGUI TMP_AttackTitle;
        [SerializeField]
        protected TextMeshProUGUI TMP_Attack;
        [SerializeField]
        protected TextMeshProUGUI TMP_SkillTitle;
        [SerializeField]
        protected TextMeshProUGUI TMP_Equip;
        [SerializeField]
        protected TextMeshProUGUI TMP_LevelUp;
    }
}
