/*
 * Holds the inspector-assigned kill gauge, frame and marker transforms, and the stage-number and
 * kill-count texts that BattleUI_StageProgress fills in.
 */
using Lanlezo.UIv2;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
	public class BattleUI_StageProgress_Base : global::Lanlezo.UIv2.UIBase
	{
		[SerializeField]
		protected Image IMG_KillProgressGuage;

		[SerializeField]
		protected RectTransform RTF_BGFrame;

		[SerializeField]
		protected RectTransform RTF_PlayerMarker;

		[SerializeField]
		protected TextMeshProUGUI TMP_StageNum_Target;

		[SerializeField]
		protected TextMeshProUGUI TMP_KillProgressText;

		[SerializeField]
		protected TextMeshProUGUI TMP_StageNum_Player;
	}

}
