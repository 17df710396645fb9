/*
 * Dashes the host unit 2 units along the look direction over 0.2 seconds, then destroys the skill
 * object. FireSingleSkillBullet dispatches a bullet-creation message that follows the host.
 * DoSkill starts the coroutine before calling base.DoSkill, and Unity runs the coroutine up to its
 * first yield at once. That sets _hostUnit, which FireSingleSkillBullet reads. Even bullet indices
 * pass true as the side flag to GetBulletLookVector, and odd indices pass false.
 */
using BattleGrids;
using UnityEngine;

namespace ValdaRix.Battle
{
	public class SKO_SK_RV_1 : BattleSkillObject
	{
		public override void Init()
		{
			this.isTargetNeeded = false;
			this.isMovable = true;
			this.isHittable = true;
			this.destroyTiming = SkillDestroyTiming.OnHit;
			this._isSkillBullet = true;
			this._level.SetValue(1.0);
			this._damageMultiplier.SetValue(0.5);
			this._size.SetValue(1.0);
		}

		public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
		{
			this.DoSkill(hostUnit, hostUnit.CachedTransform.forward);
		}

		public override void DoSkill(Unit hostUnit, Vector3 lookVector)
		{
			base.StartCoroutine(this.CO_DashAttack(hostUnit, lookVector));
			base.DoSkill(hostUnit, lookVector);
		}

		private System.Collections.IEnumerator CO_DashAttack(Unit hostUnit, Vector3 lookVector)
		{
			this._hostUnit = hostUnit;
			this.startPos = hostUnit.CachedTransform.position;
			this.destPos = this.startPos + lookVector * moveDistance;
			// The skill object stays at the start point; only the host unit moves after this.
			base.CachedTransform.position = this.startPos;
			float elapsed = 0f;
			while (elapsed < skillDuration)
			{
				elapsed += Time.deltaTime;
				// Linear interpolation from startPos to destPos. At elapsed 0.1 of 0.2 the host is
				// at startPos + lookVector * 1, halfway along the dash.
				hostUnit.CachedTransform.position = this.startPos + (this.destPos - this.startPos) / skillDuration * elapsed;
				yield return null;
			}
			hostUnit.CachedTransform.position = this.destPos;
			this.DestroySelf();
			yield break;
		}

		public override void FireSingleSkillBullet(int bulletIndex)
		{
			this.isLeft = (bulletIndex % 2 == 0);
			// The hit signal carries this skill's damage multiplier. The message then bundles the
			// direction, speed, timeout and host ID to follow, and group 9 is set before dispatch.
			InteractionSignal hitInteractionSignal = new InteractionSignal(this._hostUnit, 3, this._damageMultiplier.Value);
			Vector3 lookVector = base.GetBulletLookVector(this._hostUnit, default(Vector3), 0f, this.isLeft);
			GridDictionary gridDictionary = new GridDictionary();
			gridDictionary.Put("lookVector", true, lookVector);
			gridDictionary.Put("hitinteractionsignal", true, hitInteractionSignal);
			gridDictionary.Put("skillobjectid", true, base.ID);
			gridDictionary.Put("linearVelocity", true, this._speed.Value);
			gridDictionary.Put("TimeOutDuration", true, this._duration.Value);
			gridDictionary.Put("bulletCreateType", true, "Front");
			gridDictionary.Put("followUnitID", true, this._hostUnit.ID);
			Message message = new Message(SkillUtils.MSG_CREATE_SKILL_BULLET, gridDictionary);
			message.SetGroup(9);
			bool found = false;
			SingletonScriptableObject<MessageDispatcher_Layer1>.instance.DispatchMessage(gridDictionary.Get("conductor", ref found) as BattleGrids.Conductor, message);
		}

		private Unit _hostUnit;

		private Vector3 startPos;

		private Vector3 destPos;

		private const float skillDuration = 0.2f;

		private const float moveDistance = 2f;

		private bool isLeft;
	}
}
