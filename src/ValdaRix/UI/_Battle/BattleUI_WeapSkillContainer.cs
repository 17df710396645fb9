/*
 * Init passes the player's current weapon to every skill button in the list; SetUpSkills lets a
 * caller pass another weapon.
 */
using System.Collections.Generic;
using UnityEngine;
using ValdaRix.Battle;

namespace ValdaRix.UI
{
	// 현재 무기의 스킬 버튼들
	public class BattleUI_WeapSkillContainer : MonoBehaviour
	{
		[SerializeField]
		private List<BattleUI_WeapSkillBtn> _skillBtns;

		public void Init()
		{
			SetUpSkills(BattleManager.Shared.Player.CurWeapon);
		}

		public void SetUpSkills(BattleWeapon weapon)
		{
			_skillBtns.ForEach(btn => btn.SetUpSkill(weapon));
		}
	}
}
