using System.Collections.Generic;
using ValdaRix.Battle;

namespace Lanlezo.Statics
{
    public static partial class Statics_Skill
    {
        // 조준 대상(없으면 호스트) 둘레 사거리 안의 적 (가까운 순)
        public static List<Unit> GetTargetableEnemiesList(Unit hostUnit, Unit aimingTargetUnit)
        {
            // Unity's bool check treats a missing or destroyed target as absent and falls back to
            // the host. The range is always the host's AtkRange, or -1 without UnitInfo.
            return BattleManager.Shared.GetNearEnemies((aimingTargetUnit ? aimingTargetUnit : hostUnit).FollowPosition, hostUnit.UnitInfo?.AtkRange ?? -1f);
        }
    }
}
