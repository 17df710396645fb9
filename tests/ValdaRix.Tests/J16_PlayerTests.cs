/*
 * Checks the battle player against the saved data. Its two weapon slots hold the first two keys of
 * the equip list, with slot 0 current, and a swap moves to slot 1. A weapon skill can't be used
 * twice in a row and recovers over about ten seconds. The skill preview casts only on EndCasting
 * and faces the aim, and stat upgrades reach MaxHP and bullet damage.
 */
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Battle;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public class J16_PlayerTests
    {
        [Fact]
        public void WeaponsComeFromTheEquipListSwapAndSkillCooldown()
        {
            var player = Battle.Start().Player;
            Assert.Equal(UserData.Weapon.EquipList[0], player.WeaponSlots[0].Info_Weapon.key);
            Assert.Equal(UserData.Weapon.EquipList[1], player.WeaponSlots[1].Info_Weapon.key);
            Assert.Same(player.WeaponSlots[0], player.CurWeapon);

            player.SwapToNextWeapon();
            Assert.Same(player.WeaponSlots[1], player.CurWeapon);

            // The first use starts the cooldown, so an immediate second try fails.
            Assert.True(player.TryDoWeaponSkill(0));
            Assert.False(player.TryDoWeaponSkill(0));
            float rate = player.GetSkillCoolTime_ElapsedRate(0);
            EngineHost.Run(2f);
            // Two seconds in, the rate has risen by at least 0.1 but is below 1; eight more
            // seconds fill it to exactly 1.
            Assert.InRange(player.GetSkillCoolTime_ElapsedRate(0), rate + 0.1f, 0.99f);
            EngineHost.Run(8f);
            Assert.Equal(1f, player.GetSkillCoolTime_ElapsedRate(0));
            Assert.True(player.TryDoWeaponSkill(0));
        }

        [Fact]
        public void SkillPreviewCastsOnEndOnly()
        {
            var bm = Battle.Start();
            var preview = bm.SkillPreviewManager;

            preview.StartCasting(0);
            Assert.True(preview.IsSkillCasting);
            // EndCasting_WithDoNothing cancels: the cooldown stays full, so no skill was used.
            preview.EndCasting_WithDoNothing();
            Assert.Equal(1f, bm.Player.GetSkillCoolTime_ElapsedRate(0));

            preview.StartCasting(0);
            // The look vector set while casting decides the facing of the player and of at least
            // one bullet.
            preview.UpdateCastingLookVector(Vector3.left);
            preview.EndCasting();
            Assert.False(preview.IsSkillCasting);
            Assert.True(bm.Player.GetSkillCoolTime_ElapsedRate(0) < 1f);
            Assert.True(bm.Player.transform.forward == Vector3.left);
            Assert.Contains(Object.FindObjectsOfType<Bullet>(), b => b.transform.forward == Vector3.left);
        }

        [Fact]
        public void UpgradesReachThePlayersHpAndItsNextHit()
        {
            var bm = Battle.Start();
            var player = bm.Player;
            Assert.Equal(UserData.GetPlayerStat().HpMax, player.MaxHP);
            UserData.AddGold(100000);
            // With 100000 gold the HP upgrade succeeds, and the running player's MaxHP follows the
            // new stat without a restart.
            Assert.True(UserData.TryUpgradeStat(E_UpgradeCategory.Hp));
            Assert.Equal(UserData.GetPlayerStat().HpMax, player.MaxHP);

            for (int i = 0; i < 3; i++)
                UserData.TryUpgradeStat(E_UpgradeCategory.Offense_Damage);
            bm.SummonEnemy(UnitInfo.E_Tanker, new Vector3(0, 0, 40));
            var enemy = bm.GetNearestEnemy(new Vector3(0, 0, 40));
            // A SKO_BA_RV bullet aimed at the enemy's FollowPosition must hit on the next step for
            // 70 damage, to two decimals, after the damage upgrades.
            bm.CreateBullet("SKO_BA_RV", player, Vector3.zero, enemy.FollowPosition);
            EngineHost.Step();
            Assert.Equal(enemy.MaxHP - 70f, enemy.CurHP, 2);
        }
    }
}
