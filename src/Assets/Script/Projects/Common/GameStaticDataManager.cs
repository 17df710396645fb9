using System.Numerics;

namespace ValdaRix.Common
{
    // the exp table, read from LocalDataManager's exp curve
    public class GameStaticDataManager
    {
        private static readonly GameStaticDataManager _instance = new GameStaticDataManager();

        public static GameStaticDataManager GetInstance()
        {
            return _instance;
        }

        // level whose accumulated exp reaches expAcc; diff is the accumulated exp that ends that level
        public int GetExpTable(BigInteger expAcc, out BigInteger diff)
        {
            int level = 1;
            diff = LocalDataManager.GetNextLevelUpRequireExp_Player(level);
            while (diff < expAcc)
            {
                level++;
                diff += LocalDataManager.GetNextLevelUpRequireExp_Player(level);
            }
            return level;
        }
    }
}
