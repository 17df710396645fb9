/*
 * Skill that fires the whole SKO_BA_SG bullet pattern through SkillUtils from the host; the aiming
 * target is not used.
 */
using ValdaRix.Battle;
using Lanlezo.Statics;
using UnityEngine;

namespace ValdaRix.Battle
{
    public class SKO_BA_SG : BattleSkillObject
    {
        public override void Init()
        {
            SkillId = "SKO_BA_SG";
            base.Init();
        }

        public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
        {
            // The pivot gap is doubled, so a gap of (0,1,0) starts the pattern two units above the
            // follow position.
            SkillUtils.FireAll_BulletPattern(
                patternID: SkillId, 
                hostUnit: hostUnit,
                startPos: hostUnit.FollowPosition + hostUnit.PivotGap * 2);
        }
    }
}
