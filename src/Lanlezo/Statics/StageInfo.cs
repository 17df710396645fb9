/*
 * Per-stage static data; enemy stats and drop totals are stored as strings, so callers must parse
 * them themselves.
 */
namespace Lanlezo.Statics
{
    public class StageInfo : Data
    {
        public StageInfo()
        {
        }

        public int Stage;

        public string EnemyHp;

        public string EnemyAtk;

        public string TotalDropGold;

        public string TotalDropEXP;
    }
}
