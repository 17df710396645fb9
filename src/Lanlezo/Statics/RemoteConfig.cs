/*
 * Named configuration entries, each holding one raw string value, plus key constants and a helper
 * that reads an entry as a float.
 */
namespace Lanlezo.Statics
{
    public class RemoteConfig : Data
    {
        public RemoteConfig()
        {
        }

        /// <summary>
        /// Raw setting text; GetFloat parses it with the invariant culture, so "1.5" yields 1.5f
        /// even on a device whose locale uses a comma as decimal separator, while non-numeric text
        /// throws FormatException.
        /// </summary>
        public string value;

        // 설정 값을 숫자로 (기기 언어와 상관없이)
        public static float GetFloat(string key) => float.Parse(DataBase.Get<RemoteConfig>(key).value, System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Key names passed to GetFloat or DataBase.Get, e.g. GetFloat(WeaponSwapCoolTime); each
        /// constant's value equals its own name, so the stored entry must use that exact spelling.
        /// </summary>
        public const string Battle_BossStageCycle = "Battle_BossStageCycle";

        public const string KillCountHuddlePerStage = "KillCountHuddlePerStage";

        public const string AllyComeBackDistanceToPlayer = "AllyComeBackDistanceToPlayer";

        public const string WeaponSkillCount = "WeaponSkillCount";

        public const string SummonEquipMaxCount = "SummonEquipMaxCount";

        public const string WeaponEquipMaxCount = "WeaponEquipMaxCount";

        public const string Battle_BossClearLimitTimeSec = "Battle_BossClearLimitTimeSec";

        public const string Battle_BossFail_DecreaseStage = "Battle_BossFail_DecreaseStage";

        public const string Stage_BossHPMultiplyThenNormalEnemy = "Stage_BossHPMultiplyThenNormalEnemy";

        public const string System_SamplingPowMaxLevel = "System_SamplingPowMaxLevel";

        public const string Stat_PerLv_Atk = "Stat_PerLv_Atk";

        public const string Stat_PerLv_MaxHp = "Stat_PerLv_MaxHp";

        public const string Stat_PerUpg_Atk = "Stat_PerUpg_Atk";

        public const string Stat_PerUpg_MaxHp = "Stat_PerUpg_MaxHp";

        public const string Stat_PerUpg_AtkSpd = "Stat_PerUpg_AtkSpd";

        public const string Stat_PerUpg_CritRate = "Stat_PerUpg_CritRate";

        public const string Stat_PerUpg_CritDmg = "Stat_PerUpg_CritDmg";

        public const string WeaponSwapCoolTime = "WeaponSwapCoolTime";
    }
}
