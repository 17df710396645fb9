using Lanlezo.Util;
using Lanlezo.Utilities;
using UnityEngine;
using UnityEngine.UI;
using CoreGame;
using TMPro;
using DG.Tweening;
using ValdaRix.Data.DB;
using ValdaRix.Extension;

namespace ValdaRix.UI
{
	public class BattleUI_StageProgress : BattleUI_StageProgress_Base
	{
		private int curStage;

		[SerializeField]
		private Animator _anim_RemainEnemyCountUI;

		[SerializeField]
		private Slider _slider_StageGuage;

		public bool VisibleRemainEnemyCountUI
		{
			set
			{
			}
		}

		public void Init()
		{
		}

		public void UpdateStageProgressUI()
		{
		}

		public void UpdateRemainEnemyCountUI(int killCount = 0)
		{
		}
	}

}
