namespace ValdaRix.Battle
{
    public partial class UnitStat
    {
        // 공격력, 방어력, 최대 HP 만 rate 배
        public static UnitStat operator *(UnitStat a, float rate)
        {
            // Adding an empty stat makes a copy, so a is left unchanged. Only three fields scale:
            // Attack 10 * 1.5 = 15, while crit and dodge are copied as is.
            UnitStat r = a + new UnitStat();
            r.Attack *= rate;
            r.Defense *= rate;
            r.HpMax *= rate;
            return r;
        }
    }
}
