/*
 * Shows a living boss's remaining HP as the fill of a gauge image; BattleUIMain toggles and
 * refreshes it every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using ValdaRix.Battle;

namespace ValdaRix.UI
{
	// 보스 체력바: 전투중인 보스의 남은 체력
	public class BattleUI_BossHpBar : MonoBehaviour
	{
		[SerializeField]
		private Image _img_HpGuage;

		public bool Visible
		{
			get { return gameObject.activeSelf; }
			set { gameObject.SetActive(value); }
		}

		public void UpdateHp(Unit boss)
		{
			_img_HpGuage.fillAmount = boss.CurHP / boss.MaxHP;
		}
	}
}
