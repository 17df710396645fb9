/*
 * Only declares an Animator, a Button and a TextMeshPro text field, assigned through Unity
 * serialization, for subclasses to use.
 */
using Lanlezo.UIv2;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UserCurrency {
	public class CoinHUD_Base : UIBase {
		[SerializeField]
		protected Animator AMT_Icon;

		[SerializeField]
		protected Button BTN_Pivot;

		[SerializeField]
		protected TextMeshProUGUI TMP_Value;
	}
}
