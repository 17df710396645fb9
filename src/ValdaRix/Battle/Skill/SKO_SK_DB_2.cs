/*
 * Plays a random sword swing sound, then fires one skill bullet per level at 0.08 second intervals
 * and destroys the skill object after the last shot. Shots alternate between the two animSignArr
 * entries, and the angle widens every second shot. The sound goes out as an AudioCommand to the
 * AudioDigitalSignal singleton and is tied to the host unit's game object.
 */
using System;
using BattleGrids;
using ValdaRix.Audio;
using UnityEngine;

namespace ValdaRix.Battle
{
	public class SKO_SK_DB_2 : BattleSkillObject
	{
		public override void Init()
		{
			this.isTargetNeeded = false;
			this.isMovable = true;
			this.isHittable = false;
			this.destroyTiming = SkillDestroyTiming.OnDone;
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
			base.StartCoroutine(this.CO_SwordWaveFrenzy(hostUnit, lookVector));
			base.DoSkill(hostUnit, lookVector);
		}

		private System.Collections.IEnumerator CO_SwordWaveFrenzy(Unit hostUnit, Vector3 lookVector)
		{
			this.PlaySwingSound();
			int bulletCount = (int)this._level.Value;
			WaitForSeconds interval = new WaitForSeconds(0.08f);
			// The 20 degree spread is divided over the gaps between bullets. At level 5 the step
			// is 20 / 4 = 5, and a single bullet gets a step of 0, which also avoids dividing by
			// zero.
			float angle = (bulletCount > 1) ? (20f / (bulletCount - 1)) : 0f;
			bool arrow = false;
			for (int i = 0; i < bulletCount; i++)
			{
				// i / 2 is integer division. With a step of 5, bullets i=0 and 1 get 0, i=2 and 3
				// get 5, and i=4 gets 10, each multiplied by the sign entry the toggle selects.
				base.FireSkillBullet(hostUnit, lookVector, angle * this.animSignArr[(arrow ? 1 : 0)] * (i / 2), true);
				arrow = !arrow;
				yield return interval;
			}
			this.DestroySelf();
			yield break;
		}

		private void PlaySwingSound()
		{
			// The int overload of Random.Range excludes its upper bound, so index is 0, 1 or 2,
			// one per case below.
			int index = UnityEngine.Random.Range(0, 3);
			AudioCommand ac = new AudioCommand();
			ac.path = ResourcePath.Audio + "SKO_SK_RV_AUDIOCLIP_SWORDSWING_";
			switch (index)
			{
			case 0:
				ac.path += "01";
				break;
			case 1:
				ac.path += "02";
				break;
			case 2:
				ac.path += "03";
				break;
			}
			ac.group = "ba_skill";
			ac.options = new SoundOptionDictionary();
			ac.options.Put(SoundOptionIndex.volume, true, SoundOption.Volume.DISABLE);
			ac.options.Put(SoundOptionIndex.pitch, true, SoundOption.Pitch.RAND);
			ac.options.Put(SoundOptionIndex.loop, true, SoundOption.Loop.ONCE);
			ac.options.Put(SoundOptionIndex.play, true, SoundOption.Play.NONRESTART);
			ac.options.Put(SoundOptionIndex.FadeType, true, SoundOption.FadeType.NONE);
			ac.options.Put(SoundOptionIndex.srctype, true, SoundOption.SourceType.UNIT);
			// The host unit's game object is given as the sound source, together with the UNIT
			// source type.
			ac.options.Put(SoundOptionIndex.srcobject, true, base._hostUnit.CachedTransform.gameObject);
			ac.options.Put(SoundOptionIndex.actionType, true, SoundOption.ActionType.ADD);
			SingletonScriptableObject<AudioDigitalSignal>.instance.Send(ac);
		}

		private const float skillDuration = 0.8f;

		private const int totalBulletNum = 10;
	}
}
