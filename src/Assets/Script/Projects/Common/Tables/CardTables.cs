using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Battle;

namespace ValdaRix.Common
{
    // the cards needed to reach a summon's level, and its stat at that level
    public class SummonLevelTable : Data
    {
        public static Table<SummonLevelTable> Instance { get; } = new Table<SummonLevelTable>();
        public static string ToKey(string id, int level) => id + "_" + level;

        public int LevelupPrice;
        public float Attack;
        public float HpMax;
        public UnitStat Stat => new UnitStat { Attack = Attack, HpMax = HpMax };
    }

    // the cards needed to reach a weapon's level
    public class WeaponLevelTable : Data
    {
        public static Table<WeaponLevelTable> Instance { get; } = new Table<WeaponLevelTable>();
        public static string ToKey(string id, int level) => id + "_" + level;

        public int LevelupPrice;
    }

    // a gacha's pool: "id*count=weight" entries separated by '|'
    public class GachaDataTable : Data
    {
        public static Table<GachaDataTable> Instance { get; } = new Table<GachaDataTable>();
        public static string GetKey(E_ItemType itemType, E_GachaType gachaType) => (int)itemType + "_" + (int)gachaType;

        public string Pool;

        public string Gacha()
        {
            string[] entries = Pool.Split('|');
            int total = 0;
            foreach (var entry in entries) { total += int.Parse(entry.Split('=')[1]); }

            int roll = Random.Range(0, total);
            foreach (var entry in entries)
            {
                string[] pair = entry.Split('=');
                roll -= int.Parse(pair[1]);
                if (roll < 0) { return pair[0]; }
            }
            return null;
        }
    }
}
