namespace ValdaRix.Common
{
    public partial class UserData
    {
        // 이미 최대 레벨(Consts.WEAPON_MAX_LEVEL)이면 그대로
        private static void OverWeaponMaxLevel(WeaponOwnInfo weaponInfo)
        {
            // Holds Level at the cap. It is reached when the level already equals the cap.
            LogUtil.Log($"{weaponInfo.Id} is over the max level {Consts.WEAPON_MAX_LEVEL}");
            weaponInfo.Level = Consts.WEAPON_MAX_LEVEL;
        }

        // 치트 툴 없음 : 저장 뒤 할 일 없음
        private static void ApplyGm()
        {
        }
    }
}
