/*
 * Runs the battle screen's top bar. Init starts the stage progress panel, subscribes to
 * total-power changes, draws the current power and plays the intro effect for the saved stage. The
 * other panels are exposed through read-only properties.
 */
using UnityEngine;
using TMPro;
using ValdaRix.Common;

namespace ValdaRix.UI
{
	public class BattleUI_Top : MonoBehaviour
	{
		[SerializeField]
		private BattleUI_StageProgress _stageProgress;

		[SerializeField]
		private BattleUI_BossHpBar _bossHpBar;

		[SerializeField]
		private TextMeshProUGUI _TMP_TotalPower;

		[SerializeField]
		private GameObject _stageIntroduceFx;

		[SerializeField]
		private TextMeshProUGUI _TMP_stageIntroduce;

		public BattleUI_StageProgress StageProgress
		{
			get
			{
				return _stageProgress;
			}
		}

		public BattleUI_BossHpBar BossHpBar
		{
			get
			{
				return _bossHpBar;
			}
		}

		public GameObject StageIntroduceFx
		{
			get
			{
				return _stageIntroduceFx;
			}
		}

		public TextMeshProUGUI TMP_stageIntroduce
		{
			get
			{
				return _TMP_stageIntroduce;
			}
		}

		/// <summary>
		/// Write-only: setting it just rewrites the power text, the same path the power-changed
		/// event takes.
		/// </summary>
		public int TotalPower
		{
			set
			{
				UpdateTotalPowerText(value);
			}
		}

		public void Init()
		{
			_stageProgress.Init();
			UserData.OnChangedTotalPower.AddListener(UpdateTotalPowerText);
			TotalPower = UserData.TotalPower.ToInt();
			ShowStageIntroduceFx(UserData.Battle.Stage);
		}

		private void UpdateTotalPowerText(int power)
		{
			_TMP_TotalPower.text = power.ToString();
		}

		public void ShowStageIntroduceFx(int stageNum)
		{
			_TMP_stageIntroduce.text = $"Stage {stageNum}";
			// Deactivating first gives a fresh activation even when the effect is still showing
			// from an earlier call, because SetActive(true) on an already active object does
			// nothing.
			_stageIntroduceFx.SetActive(false);
			_stageIntroduceFx.SetActive(true);
		}
	}

}
