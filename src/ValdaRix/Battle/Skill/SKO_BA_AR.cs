/*
 * Skill that fires the SKO_BA_AR bullet pattern in timed steps from the host's follow position
 * plus pivot gap. It passes five intervals: 0.3, then four of 0.07. The aiming target is not used.
 */
using ValdaRix.Battle;
using Lanlezo.Statics;
using UnityEngine;

namespace ValdaRix.Battle
{
    public class SKO_BA_AR : BattleSkillObject
    {
        public override void Init()
        {
            SkillId = "SKO_BA_AR";
            base.Init();
        }

        public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
        {
            SkillUtils.FireAll_BulletPatternWithSteps(
                SkillId,
                hostUnit: hostUnit,
                startPos: hostUnit.FollowPosition + hostUnit.PivotGap,
                intervals: new[] { .3f, .07f, .07f, .07f, .07f }
                );
        }
    }
}
