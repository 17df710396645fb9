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
            yield break;
        }
    }
}
