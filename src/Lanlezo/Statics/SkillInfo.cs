/*
 * Static data for one skill (timing, preview shape, bullet pattern and icon), loaded when Parser
 * is given the key "SkillInfo".
 */
namespace Lanlezo.Statics
{
    public class SkillInfo : Data
    {
        public SkillInfo()
        {
        }

        public int SkillIndex;

        public float CoolTime;

        public bool Auto_BackShot;

        public string IconPath;

        /// <summary>
        /// PreviewType is free text here; nothing in this class checks it against a fixed set.
        /// </summary>
        public string PreviewType;

        public float PreviewRangeLength;

        public float PreviewRangeWidth;

        public float Param1;

        public float TotalAtkTime;

        public float InstanceTime;

        public int BulletCount;

        public float SpreadAngle;

        /// <summary>
        /// Skill identifiers whose value equals their own name; the two-letter suffixes match those
        /// in the WeaponInfo constants, and SK_DB and SK_RV also have numbered variants, _1 to _4
        /// and _1 to _3.
        /// </summary>
        public const string SK_RV = "SK_RV";

        public const string SK_SG = "SK_SG";

        public const string SK_AR = "SK_AR";

        public const string SK_SM = "SK_SM";

        public const string SK_MG = "SK_MG";

        public const string SK_RF = "SK_RF";

        public const string SK_DB = "SK_DB";

        public const string SK_DB_1 = "SK_DB_1";

        public const string SK_DB_2 = "SK_DB_2";

        public const string SK_DB_3 = "SK_DB_3";

        public const string SK_DB_4 = "SK_DB_4";

        public const string SK_SonicWave = "SK_SonicWave";

        public const string SK_Blizzard = "SK_Blizzard";

        public const string SK_Barrier = "SK_Barrier";

        public const string SK_Incinerate = "SK_Incinerate";

        public const string SK_RV_1 = "SK_RV_1";

        public const string SK_RV_2 = "SK_RV_2";

        public const string SK_RV_3 = "SK_RV_3";
    }
}
