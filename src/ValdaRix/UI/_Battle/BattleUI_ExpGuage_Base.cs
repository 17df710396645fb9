/*
 * Declares the fill image and percentage text that BattleUI_ExpGuage writes the experience rate
 * into.
 */
using Lanlezo.UIv2;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
	public class BattleUI_ExpGuage_Base : global::Lanlezo.UIv2.UIBase
	{
		[SerializeField]
		protected Image IMG_ExpGuageFill;

		[SerializeField]
		protected TextMeshProUGUI TMP_Rate;
	}

}
