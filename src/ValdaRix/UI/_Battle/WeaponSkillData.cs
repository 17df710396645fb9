using Lanlezo.Statics;

namespace ValdaRix.Battle
{
    // 무기 스킬 하나의 쿨타임: 남은 비율과 남은 시간 (스킬 버튼이 표시한다)
    public class WeaponSkillData
    {
        private readonly BattleWeapon _weapon;
        private readonly int _skillIndex;

        public WeaponSkillData(BattleWeapon weapon, int skillIndex)
        {
            _weapon = weapon;
            _skillIndex = skillIndex;
        }

        public bool IsInCooltime() => GetCoolRate() > 0;

        public float GetCoolRate() => 1 - BattleManager.Shared.Player.GetSkillCoolTime_ElapsedRate(_skillIndex);

        public float ResidualTime => GetCoolRate() * Statics_Skill.GetData(_weapon.GetSkillId(SkillType.Skill_1 + _skillIndex)).CoolTime;
    }
}
