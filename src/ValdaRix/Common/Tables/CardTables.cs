/*
 * Level and gacha rows, each with a static Table accessor. Level rows are keyed by id and level,
 * for example "A_3". GachaDataTable picks a weighted entry from its pool string.
 */
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Battle;

namespace ValdaRix.Common
{
    // 소환수 레벨별 필요 카드와 능력치
    public class SummonLevelTable : Data
    {
        public static Table<SummonLevelTable> Instance { get; } = new Table<SummonLevelTable>();
        public static string ToKey(string id, int level) => id + "_" + level;

        public int LevelupPrice;
        public float Attack;
        public float HpMax;
        /// <summary>
        /// Builds a new stat on each access, filling only Attack and HpMax.
        /// </summary>
        public UnitStat Stat => new UnitStat { Attack = Attack, HpMax = HpMax };
    }

    // 무기 레벨별 필요 카드
    public class WeaponLevelTable : Data
    {
        public static Table<WeaponLevelTable> Instance { get; } = new Table<WeaponLevelTable>();
        public static string ToKey(string id, int level) => id + "_" + level;

        public int LevelupPrice;
    }

    // 가챠 풀 : "id*count=weight" 를 '|' 로 구분
    public class GachaDataTable : Data
    {
        public static Table<GachaDataTable> Instance { get; } = new Table<GachaDataTable>();
        /// <summary>
        /// Numeric key. Weapon with the Default gacha type gives "3_0".
        /// </summary>
        public static string GetKey(E_ItemType itemType, E_GachaType gachaType) => (int)itemType + "_" + (int)gachaType;

        public string Pool;

        /// <summary>
        /// With the pool "a*1=3|b*2=1", the total is 4. A roll of 0 to 2 returns "a*1" and a roll
        /// of 3 returns "b*2". The result is the text before '=', including the count.
        /// </summary>
        public string Gacha()
        {
            string[] entries = Pool.Split('|');
            int total = 0;
            // An entry without '=' throws IndexOutOfRangeException, and this includes an empty
            // pool string.
            foreach (var entry in entries) { total += int.Parse(entry.Split('=')[1]); }

            int roll = Random.Range(0, total);
            foreach (var entry in entries)
            {
                string[] pair = entry.Split('=');
                roll -= int.Parse(pair[1]);
                if (roll < 0) { return pair[0]; }
            }
            // Reached when every weight is 0: the roll is 0 and never goes below zero.
            return null;
        }
    }
}
