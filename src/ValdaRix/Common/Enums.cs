/*
 * Shared enums. Several places use their integer values, such as gacha table keys and change-log
 * text.
 */
namespace ValdaRix.Common
{
    /// <summary>
    /// Weapon is 3 and Summon is 4. These numbers appear in gacha keys, so reordering changes the
    /// lookups.
    /// </summary>
    public enum E_ItemType
    {
        NONE = 0,
        Gold,
        Gem,
        Weapon,
        Summon
    }

    public enum E_UpgradeCategory
    {
        Offense_Damage = 0,
        Defence,
        Hp,
        Acc,
        Dodge,
        CriticalDmg
    }

    public enum E_GachaType
    {
        Default = 0
    }

    public enum E_AttackType
    {
        Close = 0,
        Ranged
    }

    public enum E_Store_ChangeType
    {
        Attack = 0
    }
}
