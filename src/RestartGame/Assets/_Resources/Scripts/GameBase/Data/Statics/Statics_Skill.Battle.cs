using System.Collections.Generic;
using ValdaRix.Battle;

namespace Lanlezo.Statics
{
    public static partial class Statics_Skill
    {
        // 스킬 사거리 안의 적 (가까운 순)
        public static List<Unit> GetTargetableEnemiesList(Unit hostUnit, Unit aimingTargetUnit)
        {
            return BattleManager.Shared.GetNearEnemies(hostUnit.FollowPosition, hostUnit.UnitInfo?.AtkRange ?? -1f);
        }
    }
}
