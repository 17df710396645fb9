/*
 * Checks what an enemy's death leaves: one bone effect and one gold drop, with a dropped weapon
 * joining the same list, all drops collected within about a second and the bone's exp credited
 * once the bone hides. Further tests show that bones still out at a restart are credited then, and
 * that a summon spot adds its boss a frame later and then removes itself.
 */
using System.Linq;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Battle;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public class J19_DropTests
    {
        [Fact]
        public void DeadEnemyBoneFliesToThePlayerAndGoldAndWeaponDropsAreEaten()
        {
            var bm = Battle.Start();
            bm.ChangePhase(E_GamePhase.NONE); // the battle holds: only this kill gives exp
            var enemy = bm.Enemies[0];
            var exp = UserData.Currency.Exp_Acc;
            var gold = UserData.Currency.Gold;

            enemy.TakeDamage(enemy.MaxHP, bm.Player);
            var bone = Object.FindObjectsOfType<FX_DeadBone>().Single();
            var drop = Assert.IsType<DropItem_Gold>(Assert.Single(bm.DropItmes));
            bm.CreateDropWeapon(WeaponInfo.W_N_AR, Vector3.forward);
            Assert.Equal(2, bm.DropItmes.Count);

            // By 1.1 seconds both drops are gone, the gold is credited and the weapon is owned,
            // while the bone's exp comes only after the bone hides.
            EngineHost.Run(1.1f);
            Assert.Empty(bm.DropItmes);
            Assert.False(drop); // eaten: destroyed, not left inactive
            Assert.Equal(gold + enemy.UnitInfo.DeadGold, UserData.Currency.Gold);
            Assert.NotNull(UserData.GetWeaponOwnInfo(WeaponInfo.W_N_AR));

            EngineHost.Run(26f);
            Assert.False(bone.gameObject.activeSelf);
            Assert.Equal(exp + enemy.UnitInfo.DeadBone, UserData.Currency.Exp_Acc);
        }

        [Fact]
        public void BonesLeftAtARestartGiveTheirExpAndTheLevelRises()
        {
            var bm = Battle.Start();
            bm.RestartBattle();
            var enemy = bm.Enemies[0];
            // Exp starts at 129 minus the bone's value, so crediting the bone at the restart lands
            // exactly on 129.
            UserData.Currency.Exp_Acc = 129 - enemy.UnitInfo.DeadBone;
            enemy.TakeDamage(enemy.MaxHP, bm.Player);
            EngineHost.Step(); // the bone moves into the bullet layer

            bm.RestartBattle();
            Assert.Equal(129, UserData.Currency.Exp_Acc);
            Assert.Equal(2, UserData.Currency.Level);
            Assert.Equal(14.5f, UserData.Currency.GetCurLevelExpRate(), 3);
            Assert.Equal("Level_UP", Object.FindObjectOfType<AudioSource>().LastPlayed.name);
            // Reloading user data keeps level 2, so the level-up was stored and not only held in
            // memory.
            UserData.Init();
            Assert.Equal(2, UserData.Currency.Level);
        }

        [Fact]
        public void SummonSpotBringsItsEnemyIn()
        {
            var bm = Battle.Start();
            var spot = new GameObject("Spot").AddComponent<EnemySummonSpot>();
            spot.transform.position = new Vector3(0, 0, 5);
            spot.StartSummon(UnitInfo.E_Melee_Boss);
            Assert.DoesNotContain(bm.Enemies, e => e.ID == UnitInfo.E_Melee_Boss);

            // One frame adds the boss, and the next destroys the spot, which then reads as false.
            EngineHost.Step();
            Assert.True(((Enemy)bm.Enemies.Single(e => e.ID == UnitInfo.E_Melee_Boss)).IsBoss);
            EngineHost.Step();
            Assert.False(spot);
        }
    }
}
