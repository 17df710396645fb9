namespace ValdaRix.Battle
{
    public partial class UnitStat
    {
        // 양(공격력, 방어력, 최대 HP)을 rate 배 한다. 확률과 배율은 그대로 둔다.
        public static UnitStat operator *(UnitStat a, float rate)
        {
            UnitStat r = a + new UnitStat();
            r.Attack *= rate;
            r.Defense *= rate;
            r.HpMax *= rate;
            return r;
        }
    }
}
