/*
 * Static data for a summonable unit: display fields, rarity, gold cost and a skill id, with its
 * attack type derived from the linked UnitInfo record rather than stored. It is Serializable and
 * loaded through Parser under the key "SummonInfo".
 */
using System;
namespace Lanlezo.Statics
{
    [Serializable]
    public class SummonInfo : Data
    {
        public SummonInfo()
        {
        }

        /// <summary>
        /// Key into the UnitInfo table; AttackType depends on this id resolving there.
        /// </summary>
        public string UnitId;

        public string Name;

        public int Rarity;

        public string SkillId;

        public string DPS;

        public float AtkRateAdd_Own;

        /// <summary>
        /// Looked up on every read, so UnitInfo must already be loaded: IsRange true gives Ranged,
        /// false gives Close. It has no backing field, so serialization carries only UnitId.
        /// </summary>
        public ValdaRix.Common.E_AttackType AttackType => DataBase.Get<UnitInfo>(UnitId).IsRange ? ValdaRix.Common.E_AttackType.Ranged : ValdaRix.Common.E_AttackType.Close;

        public int GoldCost;

        /// <summary>
        /// Ids in seven groups named A_&lt;letter&gt;_&lt;name&gt; over the same five names
        /// (IceMage, Nightmare, Death, Icicle, AngelMage); dropping the middle letter gives the
        /// UnitInfo constant of the same name, e.g. A_N_IceMage and A_IceMage.
        /// </summary>
        public const string A_N_IceMage = "A_N_IceMage";

        public const string A_N_Nightmare = "A_N_Nightmare";

        public const string A_N_Death = "A_N_Death";

        public const string A_N_Icicle = "A_N_Icicle";

        public const string A_N_AngelMage = "A_N_AngelMage";

        public const string A_S_IceMage = "A_S_IceMage";

        public const string A_S_Nightmare = "A_S_Nightmare";

        public const string A_S_Death = "A_S_Death";

        public const string A_S_Icicle = "A_S_Icicle";

        public const string A_S_AngelMage = "A_S_AngelMage";

        public const string A_M_IceMage = "A_M_IceMage";

        public const string A_M_Nightmare = "A_M_Nightmare";

        public const string A_M_Death = "A_M_Death";

        public const string A_M_Icicle = "A_M_Icicle";

        public const string A_M_AngelMage = "A_M_AngelMage";

        public const string A_R_IceMage = "A_R_IceMage";

        public const string A_R_Nightmare = "A_R_Nightmare";

        public const string A_R_Death = "A_R_Death";

        public const string A_R_Icicle = "A_R_Icicle";

        public const string A_R_AngelMage = "A_R_AngelMage";

        public const string A_L_IceMage = "A_L_IceMage";

        public const string A_L_Nightmare = "A_L_Nightmare";

        public const string A_L_Death = "A_L_Death";

        public const string A_L_Icicle = "A_L_Icicle";

        public const string A_L_AngelMage = "A_L_AngelMage";

        public const string A_E_IceMage = "A_E_IceMage";

        public const string A_E_Nightmare = "A_E_Nightmare";

        public const string A_E_Death = "A_E_Death";

        public const string A_E_Icicle = "A_E_Icicle";

        public const string A_E_AngelMage = "A_E_AngelMage";

        public const string A_A_IceMage = "A_A_IceMage";

        public const string A_A_Nightmare = "A_A_Nightmare";

        public const string A_A_Death = "A_A_Death";

        public const string A_A_Icicle = "A_A_Icicle";

        public const string A_A_AngelMage = "A_A_AngelMage";
    }
}
