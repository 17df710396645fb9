/*
 * Stat-upgrade rows, each reached through its static Table instance. Keys are the level as text,
 * and the gold cost per level sits in BigIntTable.
 */
using System.Numerics;
using Lanlezo.Statics;

namespace ValdaRix.Common
{
    // 스탯 업그레이드 테이블 : 레벨이 키
    public class Upgrade_OffenseTable : Data
    {
        public static Table<Upgrade_OffenseTable> Instance { get; } = new Table<Upgrade_OffenseTable>();
        /// <summary>
        /// The category is ignored and the key is only the level, so level 7 gives "7" for every
        /// category.
        /// </summary>
        public static string ToKey(int category, int level) => level.ToString();

        public float Attack;
        public float CriticalChance;
        public float CriticalDamage;
    }

    public class Upgrade_DefenceTable : Data
    {
        public static Table<Upgrade_DefenceTable> Instance { get; } = new Table<Upgrade_DefenceTable>();

        public float Defense;
        public float CriticalDamageReduction;
    }

    public class Upgrade_HpTable : Data
    {
        public static Table<Upgrade_HpTable> Instance { get; } = new Table<Upgrade_HpTable>();

        public float MaxHp;
    }

    public class Upgrade_AccTable : Data
    {
        public static Table<Upgrade_AccTable> Instance { get; } = new Table<Upgrade_AccTable>();

        public float Effect;
        public float CriticalRate;
    }

    public class Upgrade_DodgeTable : Data
    {
        public static Table<Upgrade_DodgeTable> Instance { get; } = new Table<Upgrade_DodgeTable>();

        public float MissRate;
    }

    public class Upgrade_VitalStrikeTable : Data
    {
        public static Table<Upgrade_VitalStrikeTable> Instance { get; } = new Table<Upgrade_VitalStrikeTable>();

        public float Effect;
        public float CriticalDmg;
    }

    public static class AccuracyTable
    {
        /// <summary>
        /// Identical to the offense key: the Acc category has no effect on the result.
        /// </summary>
        public static string ToKey(int level) => Upgrade_OffenseTable.ToKey((int)E_UpgradeCategory.Acc, level);
    }

    public static class VitalStrikeTable
    {
        /// <summary>
        /// Also just the level text, so both helpers return the same key for the same level.
        /// </summary>
        public static string ToKey(int level) => Upgrade_OffenseTable.ToKey((int)E_UpgradeCategory.CriticalDmg, level);
    }

    // 키 레벨의 업그레이드 골드 비용
    public class BigIntTable : Data
    {
        /// <summary>
        /// Same lookup path as the upgrade tables, storing a BigInteger value per row.
        /// </summary>
        public static Table<BigIntTable> Instance { get; } = new Table<BigIntTable>();

        public BigInteger Value;
    }
}
