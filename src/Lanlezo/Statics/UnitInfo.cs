/*
 * Static per-unit movement, attack, pooling and reward values, with two helpers over the UnitInfo
 * table in DataBase.
 */
using System;
namespace Lanlezo.Statics
{
    [Serializable]
    public class UnitInfo : Data
    {
        public UnitInfo()
        {
        }

        /// <summary>
        /// Read by SummonInfo.AttackType to choose Ranged or Close.
        /// </summary>
        public bool IsRange;

        public float MoveSpeed;

        public float AtkSpd;

        public float AtkRange;

        public float BattleRange;

        public int PoolCapacity;

        public string PoolPath;

        public int HpBarSize;

        public int DeadGold;

        public int DeadBone;

        public string FacePath;

        /// <summary>
        /// Thin wrapper over DataBase.Get&lt;UnitInfo&gt;, so a missing id behaves however Get
        /// does.
        /// </summary>
        public static UnitInfo GetData(string id)
        {
            return DataBase.Get<UnitInfo>(id);
        }

        /// <summary>
        /// Fetches every UnitInfo via GetValues with TYPE_BY.ID and runs action on each in array
        /// order; Array.ForEach throws ArgumentNullException for a null action.
        /// </summary>
        public static void ForEach_UnitInfoList(Action<UnitInfo> action)
        {
            Array.ForEach(DataBase.GetValues<UnitInfo>(DataBase.TYPE_BY.ID), action);
        }

        /// <summary>
        /// Unit ids for GetData; each value equals its own name.
        /// </summary>
        public const string Player = "Player";

        public const string E_Tanker_Boss = "E_Tanker_Boss";

        public const string E_Melee_Boss = "E_Melee_Boss";

        public const string E_Ranged_Boss = "E_Ranged_Boss";

        public const string E_Tanker_Elite = "E_Tanker_Elite";

        public const string E_Ranged_Elite = "E_Ranged_Elite";

        public const string E_Ranged = "E_Ranged";

        public const string E_Ranged_Tanker = "E_Ranged_Tanker";

        public const string E_Melee = "E_Melee";

        public const string E_Tanker = "E_Tanker";

        public const string A_IceMage = "A_IceMage";

        public const string A_Nightmare = "A_Nightmare";

        public const string A_Death = "A_Death";

        public const string A_Icicle = "A_Icicle";

        public const string A_AngelMage = "A_AngelMage";
    }
}
