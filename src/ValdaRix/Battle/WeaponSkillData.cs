using Lanlezo.Statics;

namespace ValdaRix.Battle
{
    // 플레이어가 든 무기의 스킬 하나의 쿨타임: 남은 비율과 남은 시간 (스킬 버튼이 표시한다)
    public class WeaponSkillData
    {
        private readonly int _skillIndex;

        public WeaponSkillData(int skillIndex)
        {
            _skillIndex = skillIndex;
        }

        /// <summary>
        /// Reads the current battle's player on every call.
        /// </summary>
        private static Player Player => BattleManager.Shared.Player;

        public bool IsInCooltime() => GetCoolRate() > 0;

        /// <summary>
        /// The remaining fraction of the cooldown: 0.25 elapsed gives 0.75, and 1 elapsed gives 0,
        /// which is ready.
        /// </summary>
        public float GetCoolRate() => 1 - Player.GetSkillCoolTime_ElapsedRate(_skillIndex);

        /// <summary>
        /// The skill slot is Skill_1 + index. Remaining seconds = rate * CoolTime: 0.75 * 8 = 6.
        /// </summary>
        public float ResidualTime => GetCoolRate() * Statics_Skill.GetData(Player.CurWeapon.GetSkillId(SkillType.Skill_1 + _skillIndex)).CoolTime;
    }
}
