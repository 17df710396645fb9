/*
 * Fires one skill bullet per level, 0.1 seconds apart, with the y component spread evenly over
 * 360. The object is parented to the host, and this class never calls DestroySelf.
 */
using BattleGrids;
using UnityEngine;

namespace ValdaRix.Battle
{
	public class SKO_SK_SM : BattleSkillObject
	{
		public override void Init()
		{
			this.isTargetNeeded = false;
			this.isParentToHostUnit = true;
			this._isSkillBullet = true;
			this._level.SetValue(1.0);
			this._damageMultiplier.SetValue(0.8);
			this._size.SetValue(1.0);
		}

		public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
		{
			base.StartCoroutine(this.CO_RoundFire(hostUnit));
			base.DoSkill(hostUnit, aimingTargetUnit);
		}

		private System.Collections.IEnumerator CO_RoundFire(Unit hostUnit)
		{
			int bulletCount = (int)this._level.Value;
			WaitForSeconds interval = new WaitForSeconds(0.1f);
			for (int i = 0; i < bulletCount; i++)
			{
				// Level 4 gives 0, 90, 180 and 270. Level 0 skips the loop, so the division never
				// runs.
				base.FireSkillBullet(hostUnit, new Vector3(0f, 360f / bulletCount * i, 0f));
				yield return interval;
			}
			yield break;
		}
	}
}
