/*
 * Exercises the weapon card rules of UserData on a new player's save, which starts with two
 * equipped weapons. A level-up fails with a toast when cards are short, levels stop at
 * WEAPON_MAX_LEVEL while further level-ups still return true, and LevelUpAllAvailableWeapon
 * reports levels gained per id. Equip changes and levels must survive SavedGame.Restart.
 */
using ValdaRix.Common;
using Lanlezo.Statics;
using Xunit;

namespace ValdaRix.Tests
{
    public class J12_WeaponCardTests
    {
        [Fact]
        public void Weapon_cards_level_up_to_the_max_take_the_over_max_path_equip_and_survive_a_reload()
        {
            string dir = SavedGame.NewPlayer();
            const string rv = WeaponInfo.W_N_RV, ar = WeaponInfo.W_N_AR;
            Assert.Equal(2, UserData.GetEquippedWeaponCount());
            Assert.True(UserData.CheckWeaponEquipped(rv));

            UserData.AddWeaponCard(rv, 1);
            // Called with true, the failing level-up leaves the toast checked below in
            // SavedGame.Log.
            Assert.False(UserData.LevelUpWeapon(rv, true));
            Assert.Contains("Toast: Not enough weapon cards.", SavedGame.Log);

            // Seven cards in all pay for two level-ups and leave Count at 1 once the max level is
            // reached.
            UserData.AddWeaponCard(rv, 6);
            Assert.True(UserData.LevelUpWeapon(rv));
            Assert.True(UserData.LevelUpWeapon(rv));
            Assert.Equal(Consts.WEAPON_MAX_LEVEL, UserData.GetWeaponOwnInfo(rv).Level);
            Assert.Equal(1, UserData.GetWeaponOwnInfo(rv).Count);
            Assert.False(UserData.CheckWeaponLevelUpAble(rv));
            // Past the max, CheckWeaponLevelUpAble is false, yet LevelUpWeapon still returns true
            // while the level stays capped.
            Assert.True(UserData.LevelUpWeapon(rv));
            Assert.Equal(Consts.WEAPON_MAX_LEVEL, UserData.GetWeaponOwnInfo(rv).Level);

            UserData.AddWeaponCard(ar, 2);
            Assert.True(UserData.CheckWeaponLevelUpAble_AnyOne());
            // The result maps weapon id to levels gained; two AR cards give two levels, after
            // which UseWeaponCard(ar, 1) fails.
            Assert.Equal(2, UserData.LevelUpAllAvailableWeapon()[ar]);
            Assert.False(UserData.UseWeaponCard(ar, 1));

            UserData.EquipWeaponAt(2, ar);
            Assert.Equal(3, UserData.GetEquippedWeaponCount());
            // Unequipping SG empties its slot without shifting the others, as the reloaded list
            // rv, "", ar shows.
            UserData.UnEquipWeapon(WeaponInfo.W_N_SG);
            Assert.Equal(2, UserData.GetWeaponEquipList().Count);

            SavedGame.Restart(dir);
            Assert.Equal(new[] { rv, "", ar }, UserData.Weapon.EquipList);
            Assert.Equal(Consts.WEAPON_MAX_LEVEL, UserData.GetWeaponOwnInfo(rv).Level);
            Assert.Equal(2, UserData.GetWeaponOwnInfo(ar).Level);
        }
    }
}
