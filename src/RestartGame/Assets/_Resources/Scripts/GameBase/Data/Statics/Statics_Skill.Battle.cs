using System.Collections.Generic;
using ValdaRix.Battle;

namespace Lanlezo.Statics
{
    public static partial class Statics_Skill
    {
        // The enemies a skill of hostUnit can reach: those within its attack range, nearest first.
        public static List<Unit> GetTargetableEnemiesList(Unit hostUnit, Unit aimingTargetUnit)
        {
            return BattleManager.Shared.GetNearEnemies(hostUnit.FollowPosition, hostUnit.UnitInfo?.AtkRange ?? -1f);
        }
    }
}
