/*
 * Gathers candidate targets and fires each bullet at a randomly chosen one; the vector overload
 * instead moves the host backwards and destroys the skill object. The unit overload fills
 * _hostUnit and targetUnitIndexList, and FireSingleSkillBullet needs both, so that overload must
 * run before any bullet fires. Targets are stored as unit hashes and looked up again through
 * BattleManager each time a bullet fires.
 */
using System;
using System.Collections.Generic;
using BattleGrids;
using UnityEngine;

namespace ValdaRix.Battle
{
	public class SKO_SK_RV_2 : BattleSkillObject
	{
		public override void Init()
		{
			this.isTargetNeeded = false;
			this.isMovable = true;
			this.isHittable = true;
			this.destroyTiming = SkillDestroyTiming.OnHit;
			this._isSkillBullet = true;
			this._level.SetValue(1.0);
			this._damageMultiplier.SetValue(0.7);
			this._size.SetValue(1.0);
		}

		public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
		{
			this._hostUnit = hostUnit;
			this._targetUnit = null;
			this.CandidateOrder = new int[]
			{
				14,
				1,
				1,
				14
			};
			// Asks GetCandidateUnits for targetCount (5) units within skillRange (8). The list is
			// built once per DoSkill, not for each bullet.
			this.targetUnitIndexList = this.GetCandidateUnits(hostUnit, targetCount, skillRange);
			base.DoSkill(hostUnit, aimingTargetUnit);
		}

		public override void DoSkill(Unit hostUnit, Vector3 lookVector)
		{
			base.StartCoroutine(this.CO_BackDash(hostUnit, lookVector));
			base.DoSkill(hostUnit, lookVector);
		}

		private System.Collections.IEnumerator CO_BackDash(Unit hostUnit, Vector3 lookVector)
		{
			WaitForSeconds interval = new WaitForSeconds(0.1f);
			this.startPos = hostUnit.CachedTransform.position;
			// Subtracting the look vector moves the host away from the direction it faces.
			this.destPos = this.startPos - lookVector * dashDistance;
			float elapsed = 0f;
			while (elapsed < dashDuration)
			{
				// Position is set before elapsed grows, in 0.1 steps that match the wait. At 0 the
				// host is at startPos, at 0.1 it is halfway, then elapsed reaches 0.2 and the loop
				// exits to the snap.
				hostUnit.CachedTransform.position = this.startPos + (this.destPos - this.startPos) / dashDuration * elapsed;
				elapsed += 0.1f;
				yield return interval;
			}
			hostUnit.CachedTransform.position = this.destPos;
			this.DestroySelf();
			yield break;
		}

		public override void FireSingleSkillBullet(int bulletIndex)
		{
			// With no candidates, nothing fires. Otherwise the int overload of Random.Range
			// excludes the list count, so the chosen index stays in range.
			if (this.targetUnitIndexList.Count == 0)
			{
				return;
			}
			int index = this.targetUnitIndexList[UnityEngine.Random.Range(0, this.targetUnitIndexList.Count)];
			Unit unit = BattleManager.Shared.GetUnitByHash(index);
			// A stored hash that no longer resolves to a unit is skipped, and no bullet fires for
			// this call.
			if (unit == null)
			{
				return;
			}
			// The direction is not normalized, so its length equals the distance to the target.
			Vector3 lookVector = unit.CachedTransform.position - this._hostUnit.CachedTransform.position;
			InteractionSignal hitInteractionSignal = new InteractionSignal(this._hostUnit, 3, this._damageMultiplier.Value);
			GridDictionary gridDictionary = new GridDictionary();
			gridDictionary.Put("unit", true, unit);
			gridDictionary.Put("lookVector", true, lookVector);
			gridDictionary.Put("hitinteractionsignal", true, hitInteractionSignal);
			gridDictionary.Put("skillobjectid", true, base.ID);
			gridDictionary.Put("linearVelocity", true, this._speed.Value);
			gridDictionary.Put("TimeOutDuration", true, this._duration.Value);
			gridDictionary.Put("bulletCreateType", true, "BulletUnitDirection");
			Message message = new Message(SkillUtils.MSG_CREATE_SKILL_BULLET, gridDictionary);
			message.SetGroup(9);
			bool found = false;
			SingletonScriptableObject<MessageDispatcher_Layer1>.instance.DispatchMessage(gridDictionary.Get("conductor", ref found) as BattleGrids.Conductor, message);
		}

		private Unit _hostUnit;

		private List<int> targetUnitIndexList;

		private Vector3 startPos;

		private Vector3 destPos;

		private const float dashDuration = 0.2f;

		private const float dashDistance = 2f;

		private const float skillRange = 8f;

		private const int targetCount = 5;
	}
}
