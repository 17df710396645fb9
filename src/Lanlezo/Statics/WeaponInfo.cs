/*
 * Static data for one weapon: rarity, attack bonuses, ranges, asset paths, three BA_ values and
 * three skill id fields. It is Serializable and loaded through Parser under the key "WeaponInfo";
 * unlike SummonInfo, its IsRange is stored on the record itself rather than read from UnitInfo.
 */
using System;
namespace Lanlezo.Statics
{
    [Serializable]
    public class WeaponInfo : Data
    {
        public WeaponInfo()
        {
        }

        public string Name;

        public int Rarity;

        /// <summary>
        /// AtkRateAdd and AtkRateAdd_Own are separate values; SummonInfo carries only the _Own one.
        /// </summary>
        public float AtkRateAdd;

        public float AtkRateAdd_Own;

        public bool IsRange;

        public float AtkRange;

        public float BattleRange;

        /// <summary>
        /// DPS is text, as in SummonInfo, not a number.
        /// </summary>
        public string DPS;

        public string IconPath;

        public string ModelPath;

        public bool IsDuelWeapon;

        /// <summary>
        /// The three BA_ fields belong together: an id string, a cooldown and an animation count.
        /// </summary>
        public string BA_Id;

        public float BA_CoolTime;

        public int BA_AnimCount;

        /// <summary>
        /// Skill ids are plain strings; this class never looks them up in SkillInfo.
        /// </summary>
        public string Sk1_Id;

        public string Sk2_Id;

        public string Sk3_Id;

        /// <summary>
        /// Forty-nine ids in seven groups W_&lt;letter&gt;_&lt;suffix&gt;, each group using the
        /// same seven suffixes RV, SG, AR, SM, MG, RF, DB that the SkillInfo constants also use
        /// (SK_RV and so on). The seven letters are the same as in SummonInfo.
        /// </summary>
        public const string W_N_RV = "W_N_RV";

        public const string W_N_SG = "W_N_SG";

        public const string W_N_AR = "W_N_AR";

        public const string W_N_SM = "W_N_SM";

        public const string W_N_MG = "W_N_MG";

        public const string W_N_RF = "W_N_RF";

        public const string W_N_DB = "W_N_DB";

        public const string W_S_RV = "W_S_RV";

        public const string W_S_SG = "W_S_SG";

        public const string W_S_AR = "W_S_AR";

        public const string W_S_SM = "W_S_SM";

        public const string W_S_MG = "W_S_MG";

        public const string W_S_RF = "W_S_RF";

        public const string W_S_DB = "W_S_DB";

        public const string W_M_RV = "W_M_RV";

        public const string W_M_SG = "W_M_SG";

        public const string W_M_AR = "W_M_AR";

        public const string W_M_SM = "W_M_SM";

        public const string W_M_MG = "W_M_MG";

        public const string W_M_RF = "W_M_RF";

        public const string W_M_DB = "W_M_DB";

        public const string W_R_RV = "W_R_RV";

        public const string W_R_SG = "W_R_SG";

        public const string W_R_AR = "W_R_AR";

        public const string W_R_SM = "W_R_SM";

        public const string W_R_MG = "W_R_MG";

        public const string W_R_RF = "W_R_RF";

        public const string W_R_DB = "W_R_DB";

        public const string W_L_RV = "W_L_RV";

        public const string W_L_SG = "W_L_SG";

        public const string W_L_AR = "W_L_AR";

        public const string W_L_SM = "W_L_SM";

        public const string W_L_MG = "W_L_MG";

        public const string W_L_RF = "W_L_RF";

        public const string W_L_DB = "W_L_DB";

        public const string W_E_RV = "W_E_RV";

        public const string W_E_SG = "W_E_SG";

        public const string W_E_AR = "W_E_AR";

        public const string W_E_SM = "W_E_SM";

        public const string W_E_MG = "W_E_MG";

        public const string W_E_RF = "W_E_RF";

        public const string W_E_DB = "W_E_DB";

        public const string W_A_RV = "W_A_RV";

        public const string W_A_SG = "W_A_SG";

        public const string W_A_AR = "W_A_AR";

        public const string W_A_SM = "W_A_SM";

        public const string W_A_MG = "W_A_MG";

        public const string W_A_RF = "W_A_RF";

        public const string W_A_DB = "W_A_DB";
    }
}
