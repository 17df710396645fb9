/*
 * Fires skill bullets for 2.5 seconds, one every 0.1 seconds, then destroys the skill object. The
 * z component of the vector given to FireSkillBullet sweeps from 0 toward 360 across the duration.
 */
using BattleGrids;
using UnityEngine;

namespace ValdaRix.Battle
{
	public class SKO_SK_DB_3 : BattleSkillObject
	{
		public override void Init()
		{
			this.isTargetNeeded = false;
			this.destroyTiming = SkillDestroyTiming.OnDone;
			this._level.SetValue(1.0);
			this._damageMultiplier.SetValue(0.1);
			this._size.SetValue(1.0);
		}

		public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
		{
			this.DoSkill(hostUnit, hostUnit.CachedTransform.forward);
		}

		public override void DoSkill(Unit hostUnit, Vector3 lookVector)
		{
			base.StartCoroutine(this.CO_Whirlwind(hostUnit, lookVector));
			base.DoSkill(hostUnit, lookVector);
		}

		private System.Collections.IEnumerator CO_Whirlwind(Unit hostUnit, Vector3 lookVector)
		{
			WaitForSeconds interval = new WaitForSeconds(hitInterval);
			float elapsed = 0f;
			while (elapsed < skillDuration)
			{
				base.FireSkillBullet(hostUnit, new Vector3(0f, 0f, 360f * elapsed / skillDuration));
				// Elapsed grows by the fixed interval rather than by real time, so about 25
				// bullets fire (2.5 / 0.1), with z steps of 14.4: 0, 14.4, 28.8 and so on.
				elapsed += hitInterval;
				yield return interval;
			}
			this.DestroySelf();
			yield break;
		}

		private const float skillDuration = 2.5f;

		private const float hitInterval = 0.1f;
	}
}
