/*
 * Skill that freezes every targetable enemy of the host and starts a fireball on each one, through
 * SkillUtils coroutines started on this component.
 */
using System.Collections;
using UnityEngine;
using ValdaRix.Battle;
using Lanlezo.Statics;

namespace ValdaRix.Battle
{
    public class SKO_Blizzard : BattleSkillObject
    {
        public override void Init()
        {
            SkillId = "SKO_Blizzard";
            base.Init();
        }

        public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
        {
            CoroutineUtil
                .Start(this, CO_Skill(hostUnit));
        }

        IEnumerator CO_Skill(Unit hostUnit)
        {
            // No aiming target is passed. Each enemy in the list is frozen for InstanceTime and
            // given a fireball with Param1 split over TotalAtkTime.
            foreach (var t in Statics_Skill.GetTargetableEnemiesList(hostUnit, null))
            {
                CoroutineUtil.Start(this, SkillUtils.CO_Freeze(t, Info.InstanceTime));
                CoroutineUtil.Start(this, SkillUtils.CO_Fireball(t, Info.Param1 / Info.TotalAtkTime, Info.InstanceTime, hostUnit));
            }
            // All per-enemy coroutines are started before this point and keep running after this
            // one ends.
            yield break;
        }
    }
}
