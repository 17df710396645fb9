/*
 * Holds the inspector-assigned buttons, images and texts of the battle bottom bar as protected
 * fields, so that BattleUI_Bottom can match clicks against them and update them.
 */
using Lanlezo.UIv2;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
	public class BattleUI_Bottom_Base : global::Lanlezo.UIv2.UIBase
	{
		[SerializeField]
		protected Button BTN_Auto;

		[SerializeField]
		protected Button BTN_SwapWeapon;

		[SerializeField]
		protected Button BTN_SummonButton;

		[SerializeField]
		protected Button BTN_Upgrade;

		[SerializeField]
		protected GameObject GO_HandGuide;

		[SerializeField]
		protected Image IMG_AutoEnable;

		[SerializeField]
		protected Image IMG_CostItem;

		[SerializeField]
		protected TextMeshProUGUI TMP_Level;

		[SerializeField]
		protected TextMeshProUGUI TMP_CostAmount;
	}

}
