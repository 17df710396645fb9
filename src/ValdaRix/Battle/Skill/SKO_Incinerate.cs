/*
 * Skill that picks one random target from the host's targetable enemies, preferring the aiming
 * target's list, and starts a fireball coroutine on it.
 */
using UnityEngine;
using ValdaRix.Battle;
using Lanlezo.Statics;

namespace ValdaRix.Battle
{
    public class SKO_Incinerate : BattleSkillObject
    {
        public override void Init()
        {
            SkillId = "SKO_Incinerate";
            base.Init();
        }

        public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
        {
            var nearOptimalEnemyList = Statics_Skill.GetTargetableEnemiesList(hostUnit, aimingTargetUnit);
            // An empty list ends the skill with no effect.
            if (nearOptimalEnemyList.Count == 0)
                return;

            // Random.Range with ints excludes the upper bound, so with 3 candidates index 0, 1 or
            // 2 is picked evenly.
            var t = nearOptimalEnemyList[Random.Range(0, nearOptimalEnemyList.Count)];
            CoroutineUtil.Start(this, SkillUtils.CO_Fireball(t, Info.Param1 / Info.TotalAtkTime, Info.InstanceTime, hostUnit));
        }
    }
}
