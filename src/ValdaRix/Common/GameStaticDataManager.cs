using System.Numerics;

namespace ValdaRix.Common
{
    // 경험치 테이블 (LocalDataManager 의 경험치 곡선)
    public class GameStaticDataManager
    {
        private static readonly GameStaticDataManager _instance = new GameStaticDataManager();

        public static GameStaticDataManager GetInstance()
        {
            return _instance;
        }

        // 누적 경험치 expAcc 의 레벨, diff 는 그 레벨이 끝나는 누적 경험치
        public int GetExpTable(BigInteger expAcc, out BigInteger diff)
        {
            // Subtracts 1 because callers pass Exp_Acc + 1, so the lookup uses Exp_Acc itself.
            // diff is that level's accumulated requirement.
            int level = LocalDataManager.GetCurrentLevelByAccExp(1, expAcc - 1);
            diff = LocalDataManager.GetLevelUpRequireExp_Acc_Player(level);
            return level;
        }
    }
}
