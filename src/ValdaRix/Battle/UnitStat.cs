/*
 * A bag of six combat stats. The three-argument constructor sums its inputs, + builds a new
 * instance so neither operand changes, and GetPower adds every field.
 */
namespace ValdaRix.Battle
{
    public partial class UnitStat
    {
        public float Attack;
        public float Defense;
        public float HpMax;
        public float CriticalChance;
        public float CriticalDamage;
        public float DodgeRate;

        public UnitStat()
        {
        }

        /// <summary>
        /// Each argument is added field by field, so a null argument throws.
        /// </summary>
        public UnitStat(UnitStat a, UnitStat b, UnitStat c)
        {
            Add(a);
            Add(b);
            Add(c);
        }

        private void Add(UnitStat o)
        {
            Attack += o.Attack;
            Defense += o.Defense;
            HpMax += o.HpMax;
            CriticalChance += o.CriticalChance;
            CriticalDamage += o.CriticalDamage;
            DodgeRate += o.DodgeRate;
        }

        public static UnitStat operator +(UnitStat a, UnitStat b)
        {
            return new UnitStat(a, b, new UnitStat());
        }

        public float GetPower()
        {
            // Flat and percentage fields are summed alike. Attack 10, HpMax 100 and CriticalChance
            // 5 give 115.
            return Attack + Defense + HpMax + CriticalChance + CriticalDamage + DodgeRate;
        }
    }
}
