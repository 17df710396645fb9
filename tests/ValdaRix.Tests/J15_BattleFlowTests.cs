/*
 * Runs the battle scene through its phases. Battle.Start boots a game, runs nine seconds of engine
 * time and returns BattleManager.Shared; the player and summon tests use it too. KillAll deals
 * each enemy its full MaxHP, credited to the player. The tests cover stage clear and the saved
 * stage, the player's own weapon and auto skill, pause saving, boss timeout and defeat, the boss
 * wave from stage 10, nearest-enemy queries, and kill and release.
 */
using System.Linq;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Battle;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public static class Battle
    {
        public static BattleManager Start()
        {
            Game.Start();
            EngineHost.Run(9f);
            return BattleManager.Shared;
        }

        public static void KillAll(BattleManager bm)
        {
            foreach (var enemy in bm.Enemies)
                enemy.TakeDamage(enemy.MaxHP, bm.Player);
        }
    }

    public class J15_BattleFlowTests
    {
        [Fact]
        public void WavesComeAndKillingTheLastEnemyRaisesTheSavedStageAndRestartsAfterTheFade()
        {
            var bm = Battle.Start();
            int stage = UserData.Battle.Stage;
            Assert.True(bm.IsBattlePhase);
            Assert.NotEmpty(bm.Enemies);
            EngineHost.Run(1f);
            int kills = 0;
            // The listener is added after a second of play, so it counts only kills from the loop
            // below.
            bm.SummonManager.OnKillCountChanged.AddListener(_ => kills++);

            // At most 40 rounds of killing every enemy and half a second of play; the loop stops
            // once the saved stage changes.
            for (int i = 0; i < 40 && UserData.Battle.Stage == stage; i++)
            {
                Battle.KillAll(bm);
                EngineHost.Run(0.5f);
            }

            Assert.Equal(stage + 1, UserData.Battle.Stage);
            // The bound requires at least three batches of BatchEnemyStart kills before the stage
            // cleared.
            Assert.True(kills >= 3 * BattleConstant.BatchEnemyStart);
            // Reloading UserData must still read the raised stage, so the clear was written to the
            // save, not only held in memory.
            UserData.Init();
            Assert.Equal(stage + 1, UserData.Battle.Stage);
            // After 1.5 seconds the battle has restarted on the new stage.
            EngineHost.Run(1.5f);
            Assert.True(bm.IsBattlePhase);
            Assert.Equal(3 + 4, bm.SummonManager.RemainCount + bm.SummonManager.KillCount); // stage 2: waves of 3, then 4
            // Two weapon objects hang under the anchor, matching the two weapons a new save has
            // equipped.
            Assert.Equal(2, bm.Player.Body.T_WeaponAnchor.childCount);
        }

        [Fact]
        public void ThePlayersWeaponClearsStage1ByItself_OnAutoItsSkillIsUsedToo()
        {
            // CDelayManager.My is replaced before the battle starts, so delays queued earlier
            // cannot carry into this test.
            CDelayManager.My = new CDelayManager();
            var bm = Battle.Start();
            int stage = UserData.Battle.Stage;
            for (int i = 0; i < 40 && UserData.Battle.Stage == stage; i++)
                EngineHost.Run(1f);
            Assert.Equal(stage + 1, UserData.Battle.Stage);
            // An elapsed rate of 1 means the skill is ready, so without auto the stage was cleared
            // without using it.
            Assert.Equal(1, bm.Player.GetSkillCoolTime_ElapsedRate(0));

            bm.IsAuto = true;
            // Up to 20 half-second steps until the rate drops below 1, which marks the skill as
            // used by auto.
            for (int i = 0; i < 20 && bm.Player.GetSkillCoolTime_ElapsedRate(0) == 1; i++)
                EngineHost.Run(0.5f);
            Assert.True(bm.Player.GetSkillCoolTime_ElapsedRate(0) < 1);
        }

        [Fact]
        public void PauseSavesAndResumes_ABossPastItsLimitTimesOut_StrongerEnemiesKillThePlayer()
        {
            var bm = Battle.Start();
            int stage = UserData.Battle.Stage;

            // Stage_Farthest is set in memory; reading back 7 after UserData.Init shows the pause
            // wrote it.
            UserData.Battle.Stage_Farthest = 7;
            EngineHost.SendToAll("OnApplicationPause", true);
            // Pausing also puts the battle into phase NONE.
            Assert.Equal(E_GamePhase.NONE, bm.Phase);
            UserData.Init();
            Assert.Equal(7, UserData.Battle.Stage_Farthest);

            bm.ReleaseAllEnemies();
            bm.SummonManager.StopEnemySummoning();
            // With enemies released and summoning stopped, this boss 105 units ahead on z is the
            // only enemy.
            var boss = (Enemy)bm.CreateEnemy(UnitInfo.E_Tanker_Boss, new Vector3(0, 0, 105), isBoss: true);
            bm.RegistEnemy(boss);
            EngineHost.SendToAll("OnApplicationPause", false);
            // After 59 seconds the battle is still running and the boss has walked to within 20 of
            // the origin on z.
            EngineHost.Run(59f);
            Assert.True(bm.IsBattlePhase);
            Assert.True(boss.FollowPosition.z < 20);
            EngineHost.Run(1.5f);
            // A pause and resume after the limit leaves the phase at TIMEOUT.
            EngineHost.SendToAll("OnApplicationPause", true);
            EngineHost.SendToAll("OnApplicationPause", false);
            Assert.Equal(E_GamePhase.TIMEOUT, bm.Phase);
            EngineHost.Run(1.5f);
            Assert.True(bm.IsBattlePhase);
            // A timeout restarts the same stage instead of raising it.
            Assert.Equal(stage, UserData.Battle.Stage);

            // Stage 33 enemies are expected to kill the player within 40 half-second steps.
            UserData.Battle.Stage = 33;
            bm.RestartBattle();
            for (int i = 0; i < 40 && bm.IsBattlePhase; i++)
                EngineHost.Run(0.5f);
            Assert.Equal(E_GamePhase.DEFEAT, bm.Phase);
            Assert.Equal(E_UnitState.DEAD, bm.Player.State);
            EngineHost.Run(1.5f);
            Assert.True(bm.IsBattlePhase);
            // The restart after defeat heals the player to MaxHP and keeps stage 33.
            Assert.Equal(bm.Player.MaxHP, bm.Player.CurHP);
            Assert.Equal(33, UserData.Battle.Stage);

            bm.StageClear(bm.Enemies[0]);
            Assert.Equal(E_GamePhase.DEFEAT, bm.Phase);
        }

        [Fact]
        public void FromStageTenTheLastWaveIsTheBossAndThenSummoningStops()
        {
            var bm = Battle.Start();
            UserData.Battle.Stage = 10;
            bm.RestartBattle();
            EngineHost.Run(BattleConstant.BossWaveNumber + 0.5f);

            // Exactly one enemy is a boss, and its key matches the boss info for stage 10.
            var boss = (Enemy)Assert.Single(bm.Enemies, e => ((Enemy)e).IsBoss);
            Assert.Equal(LocalDataManager.GetBossUnitInfo(10).key, boss.ID);
            Assert.True(boss.FollowPosition.z > 10, "the boss enters where the waves do");
            int count = bm.Enemies.Count;
            EngineHost.Run(3f);
            // Three more seconds add no enemy, so summoning stopped after the boss.
            Assert.Equal(count, bm.Enemies.Count);
        }

        [Fact]
        public void NearestEnemyQueriesAndKillReleaseAll()
        {
            var bm = Battle.Start();
            bm.ReleaseAllEnemies();
            Assert.Empty(bm.Enemies);
            // Spawned out of order at z 9, 3 and 6, so results must be sorted by distance, not
            // spawn order.
            foreach (var z in new[] { 9f, 3f, 6f })
                bm.SummonEnemy(UnitInfo.E_Melee, new Vector3(0, 0, z));

            Unit At(float z) => bm.Enemies.First(e => e.transform.position.z == z);
            Assert.Same(At(3), bm.GetNearestEnemy(Vector3.zero));
            // rangeLimit 7 keeps the enemies at 3 and 6, nearest first, and drops 9; countLimit 1
            // keeps only the nearest.
            Assert.Equal(new[] { At(3), At(6) }, bm.GetNearEnemies(Vector3.zero, rangeLimit: 7f));
            Assert.Equal(new[] { At(3) }, bm.GetNearEnemies(Vector3.zero, countLimit: 1));
            // From z 10 with the player at the origin and limit 7, the enemy at 9 is 9 from the
            // player and is skipped; of the enemies at 3 and 6, the one at 6 is nearer the point.
            Assert.Same(At(6), bm.GetNearestEnemy_InNearPlayer(new Vector3(0, 0, 10), Vector3.zero, 7f));
            Assert.Same(At(9), bm.GetUnitByHash(At(9).Hash));
            // Hash 0 matches no unit, so the lookup gives null.
            Assert.Null(bm.GetUnitByHash(0));

            int kills = bm.SummonManager.KillCount;
            bm.KillAllEnemies();
            // Each of the three kills by KillAllEnemies is added to KillCount.
            Assert.Equal(kills + 3, bm.SummonManager.KillCount);
            Assert.All(bm.Enemies, e => Assert.Equal(E_UnitState.DEAD, e.State));
            // After 1.1 seconds no enemy left in the list is DEAD.
            EngineHost.Run(1.1f);
            Assert.DoesNotContain(bm.Enemies, e => e.State == E_UnitState.DEAD);
        }
    }
}
