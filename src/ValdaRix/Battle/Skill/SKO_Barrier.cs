/*
 * Skill that charges a barrier on the shared battle player, not on the passed host, through a
 * SkillUtils coroutine started on this component.
 */
using UnityEngine;
using ValdaRix.Battle;
using Lanlezo.Statics;

namespace ValdaRix.Battle
{
    public class SKO_Barrier : BattleSkillObject
    {
        public override void Init()
        {
            SkillId = "SKO_Barrier";
            base.Init();
        }

        public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
        {
            // Param1 is spread over TotalAtkTime (300 over 3 passes 100) and run for InstanceTime.
            CoroutineUtil
                .Start(
                this,
                SkillUtils.CO_TakeBarrierCharge(BattleManager.Shared.Player, Info.Param1 / Info.TotalAtkTime, Info.InstanceTime)
                );
        }
    }
}
