namespace ValdaRix.Battle
{
    public enum E_GamePhase { NONE, BATTLE, CLEAR, TIMEOUT, DEFEAT }

    /// <summary>
    /// PLAYER is cast to int and compared with TeamId when picking HP bars, so reordering changes
    /// which units count as allies.
    /// </summary>
    public enum E_Camp { PLAYER, ENEMY }

    public enum E_UnitState { IDLE, DEAD, RESPAWN }

    public enum E_EquaTrigger { None, OneTimeDeployActive }

    public enum E_EnemyType { Normal, Ranged, Tanker, RangedTanker, Boss }

    public enum E_BattleObjectType { NONE, UNIT, DROP_ITEM }

    public enum SkillType { Skill_1, Skill_2, Skill_3 }
}
