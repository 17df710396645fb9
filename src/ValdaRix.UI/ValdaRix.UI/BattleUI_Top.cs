using Lanlezo.Util;
using UnityEngine;
using TMPro;
using DG.Tweening;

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
				return null;
			}
		}

		public BattleUI_BossHpBar BossHpBar
		{
			get
			{
				return null;
			}
		}

		public GameObject StageIntroduceFx
		{
			get
			{
				return null;
			}
		}

		public TextMeshProUGUI TMP_stageIntroduce
		{
			get
			{
				return null;
			}
		}

		public int TotalPower
		{
			set
			{
			}
		}

		public void Init()
		{
		}

		private void UpdateTotalPowerText(int power)
		{
		}

		public void ShowStageIntroduceFx(int stageNum)
		{
		}
	}

}
