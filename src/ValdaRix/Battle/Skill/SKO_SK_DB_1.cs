/*
 * Dashes the host unit 6 units along a direction and then destroys the skill object. DoSkill
 * records the start position before it starts the coroutine. The coroutine moves the host by
 * linear interpolation each frame and then snaps it to the destination.
 */
using BattleGrids;
using UnityEngine;

namespace ValdaRix.Battle
{
	public class SKO_SK_DB_1 : BattleSkillObject
	{
		public override void Init()
		{
			this.isTargetNeeded = false;
			this.isMovable = true;
			this.isHittable = true;
			this.destroyTiming = SkillDestroyTiming.OnDone;
			this._isCheckSkillCollision = true;
			this._level.SetValue(1.0);
			this._damageMultiplier.SetValue(1.5);
			this._size.SetValue(1.0);
		}

		public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
		{
			// With no aim vector given, the dash follows the host's current facing.
			this.DoSkill(hostUnit, hostUnit.CachedTransform.forward);
		}

		public override void DoSkill(Unit hostUnit, Vector3 lookVector)
		{
			this.startPos = hostUnit.CachedTransform.position;
			base.StartCoroutine(this.CO_DashAttack(hostUnit, lookVector));
			base.DoSkill(hostUnit, lookVector);
		}

		private System.Collections.IEnumerator CO_DashAttack(Unit hostUnit, Vector3 lookVector)
		{
			this.destPos = this.startPos + lookVector * moveDistance;
			float elapsed = 0f;
			while (elapsed < skillDuration)
			{
				elapsed += Time.deltaTime;
				// The duration is only 0.01 seconds, so any frame longer than that ends the loop
				// after one step. That step can overshoot the path until the assignment after the
				// loop puts the host exactly on destPos.
				hostUnit.CachedTransform.position = this.startPos + (this.destPos - this.startPos) / skillDuration * elapsed;
				yield return null;
			}
			hostUnit.CachedTransform.position = this.destPos;
			this.DestroySelf();
			yield break;
		}

		private Vector3 startPos;

		private Vector3 destPos;

		private const float skillDuration = 0.01f;

		private const float moveDistance = 6f;
	}
}
