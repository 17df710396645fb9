/*
 * Sets up a bullet-type skill at double size and half damage. All firing is left to the base
 * DoSkill, with no behaviour added here.
 */
using BattleGrids;
using UnityEngine;

namespace ValdaRix.Battle
{
	public class SKO_SonicWave : BattleSkillObject
	{
		public override void Init()
		{
			this.isTargetNeeded = false;
			this._isSkillBullet = true;
			this._level.SetValue(1.0);
			this._damageMultiplier.SetValue(0.5);
			this._size.SetValue(2.0);
		}

		public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
		{
			base.DoSkill(hostUnit, aimingTargetUnit);
		}
	}
}
