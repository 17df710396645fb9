/*
 * Holds the inspector-assigned icon image, cooldown fill image and cooldown text of a battle skill
 * button.
 */
using Lanlezo.UIv2;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
	public class BattleUI_SkillBtn_Base : global::Lanlezo.UIv2.UIBase
	{
		[SerializeField]
		protected Image IMG_SkillIcon;

		[SerializeField]
		protected Image IMG_CoolTimeGuage;

		[SerializeField]
		protected TextMeshProUGUI TMP_CoolTime;
	}
}
