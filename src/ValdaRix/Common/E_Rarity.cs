namespace ValdaRix.Common
{
    // 무기/소환수 등급 (WeaponInfo, SummonInfo 의 Rarity 값)
    public enum E_Rarity
    {
        Normal = 0,
        SUPERIOR,
        MAGIC,
        RARE,
        LEGEND,
        EPIC,
        ANCIENT
    }
}
