namespace ValdaRix.Common
{
    public partial class UserData
    {
        // a weapon already at Consts.WEAPON_MAX_LEVEL stays there
        private static void OverWeaponMaxLevel(WeaponOwnInfo weaponInfo)
        {
            LogUtil.Log($"{weaponInfo.Id} is over the max level {Consts.WEAPON_MAX_LEVEL}");
            weaponInfo.Level = Consts.WEAPON_MAX_LEVEL;
        }

        // the game master (cheat) tool is not part of this project: nothing to apply after a save
        private static void ApplyGm()
        {
        }
    }
}
