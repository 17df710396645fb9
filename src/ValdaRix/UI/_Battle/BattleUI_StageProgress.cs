/*
 * Shows two readouts: how far the cached stage is toward the next hurdle stage, and how many
 * enemies of the current wave have been killed. curStage is read from UserData only in Init.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ValdaRix.Battle;
using ValdaRix.Common;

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
				_anim_RemainEnemyCountUI.gameObject.SetActive(value);
			}
		}

		public void Init()
		{
			curStage = UserData.Battle.Stage;
			UpdateStageProgressUI();
			UpdateRemainEnemyCountUI();
		}

		// 다음 허들(보스) 스테이지까지의 진행도
		public void UpdateStageProgressUI()
		{
			// If there is no further hurdle, the last hurdle becomes the target. For example,
			// stage 12 with the next hurdle at 20 shows 12 and 20 and sets the slider to 0.6.
			int targetStage = (LocalDataManager.GetNextHuddleStageInfo(curStage) ?? LocalDataManager.GetLastHuddleStageInfo()).Stage;

			TMP_StageNum_Player.text = curStage.ToString();
			TMP_StageNum_Target.text = targetStage.ToString();
			_slider_StageGuage.value = (float)curStage / targetStage;
		}

		// 현재 웨이브에서 잡은 적 / 남은 적
		public void UpdateRemainEnemyCountUI(int killCount = 0)
		{
			var summonManager = BattleManager.Shared.SummonManager;
			int total = summonManager.KillCount + summonManager.RemainCount;

			TMP_KillProgressText.text = $"{summonManager.KillCount}/{total}";
			// With no kills and no remaining enemies the fill is 0 instead of a division by zero.
			// With 3 killed and 7 left, the text is "3/10" and the fill is 0.3.
			IMG_KillProgressGuage.fillAmount = total > 0 ? (float)summonManager.KillCount / total : 0;
		}
	}

}
