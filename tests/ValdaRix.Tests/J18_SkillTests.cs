/*
 * Checks battle skill objects with the player moved to Field. StartBattle loads scene 1, sets
 * phase NONE, clears enemies and bullets and faces the player forward. Active lists every Bullet
 * in the scene; Fired steps the engine 60 times per second asked and collects each bullet absent
 * from the step before. The tests count bullets per data skill id and match data ids to
 * BattleSkillObject subclasses. They also cover the single weapon skill object, summon skills,
 * pooling, fire patterns and dashes.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Battle;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public class J18_SkillTests
    {
        // away from the waves
        static readonly Vector3 Field = new Vector3(100, 0, -100);

        static Player StartBattle()
        {
            Game.Scene1();
            EngineHost.Run(1f);
            var bm = BattleManager.Shared;
            // Phase NONE plus releasing enemies and bullets keeps waves and earlier shots out of
            // the counts below.
            bm.ChangePhase(E_GamePhase.NONE);
            bm.ReleaseAllEnemies();
            bm.ReleaseAllBullets();
            bm.Player.transform.position = Field;
            bm.Player.transform.forward = Vector3.forward;
            return bm.Player;
        }

        static List<Bullet> Active() => Object.FindObjectsOfType<Bullet>().ToList();

        static List<Bullet> Fired(float seconds)
        {
            // Bullets present at the start count as fired, so one spawned by the DoSkill call
            // itself is included.
            var fired = Active();
            var active = new HashSet<Bullet>(fired);
            // Fired(0.65f) loops while i < 39, so 39 steps.
            for (int i = 0; i < seconds * 60; i++)
            {
                EngineHost.Step();
                var now = Active();
                // Only the previous step's set is compared, so a pooled bullet that leaves and
                // returns between steps is added again.
                fired.AddRange(now.Where(b => !active.Contains(b)));
                active = new HashSet<Bullet>(now);
            }
            return fired;
        }

        [Fact]
        public void EachSkillOfTheDataFiresItsBulletsFromThePlayerAndTheyHitAnEnemyInTheirPath()
        {
            var player = StartBattle();
            // Select is lazy: string.Join runs it, one skill at a time in key order.
            var counts = DataBase.GetKeys<SkillInfo>().Select(id =>
            {
                player.transform.position = Field;
                var sko = BattleSkillObject.Create(id, player);
                sko?.DoSkill(player, player);
                // Create can return null; such an id would show as -1, and none appears in the
                // expected string.
                var count = sko ? Fired(0.65f).Count : -1;
                if (sko)
                    Object.DestroyImmediate(sko.gameObject);
                // Releasing after each id makes the next count start from no active bullets.
                BattleManager.Shared.ReleaseAllBullets();
                return $"{id}:{count}";
            });
            // One entry per key in data order; 0 means no bullet appeared within 0.65 seconds.
            Assert.Equal("SK_RV:1 SK_SG:2 SK_AR:1 SK_SM:1 SK_MG:1 SK_RF:1 SK_DB_1:0 SK_DB_2:1 SK_DB_3:6 SK_DB_4:1 " +
                "SK_SonicWave:1 SK_Blizzard:0 SK_Barrier:0 SK_Incinerate:0 SK_RV_1:1 SK_RV_2:0 SK_RV_3:0 SKO_BA_RV:1 SKO_BA_SG:5 " +
                "SKO_BA_AR:5 SKO_BA_SM:1 SKO_BA_MG:1 SKO_BA_RF:1 SKO_BA_DB:1 SKO_Barrier:0 SKO_Blizzard:0 SKO_Incinerate:0",
                string.Join(" ", counts));

            BattleManager.Shared.SummonEnemy(UnitInfo.E_Melee, Field + new Vector3(0, 0, 4));
            var enemy = BattleManager.Shared.GetNearestEnemy(Field);
            BattleSkillObject.Create("SKO_BA_RF", player).DoSkill(player, enemy);
            // Single requires that this one bullet is the only one active.
            var bullet = Active().Single();
            EngineHost.Run(0.5f);
            Assert.True(enemy.CurHP < enemy.MaxHP, "the rifle bullet reaches the enemy in front");
            Assert.False(bullet.gameObject.activeSelf, "a bullet that hits goes back to its pool");

            // skill ids of the data and SKO_ classes match
            var ids = DataBase.GetValues<WeaponInfo>(DataBase.TYPE_BY.ID).SelectMany(w => new[] { w.BA_Id, w.Sk1_Id, w.Sk2_Id, w.Sk3_Id })
                .Concat(DataBase.GetValues<SummonInfo>(DataBase.TYPE_BY.ID).Select(s => s.SkillId)).Where(id => id != null).Distinct();
            // Every BattleSkillObject subclass must be created by some data id; an id without a
            // class keeps its own name, so the two sorted lists differ.
            Assert.Equal(typeof(BattleSkillObject).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(BattleSkillObject))).Select(t => t.Name).OrderBy(n => n),
                ids.Select(id => BattleSkillObject.Create(id, player)?.GetType().Name ?? id).Distinct().OrderBy(n => n));
        }

        [Fact]
        public void WeaponSkillKeepsOneObjectPerSkillAndSummonSkillsFreezeAndHurtEnemiesOrChargeThePlayer()
        {
            var player = StartBattle();
            var bm = BattleManager.Shared;
            string id = player.CurWeapon.GetSkillId(SkillType.Skill_1);
            for (int i = 0; i < 2; i++)
            {
                // Each round replaces CDelayManager.My before TryDoWeaponSkill(0) must succeed.
                CDelayManager.My = new CDelayManager();
                Assert.True(player.TryDoWeaponSkill(0));
                EngineHost.Run(1f);
            }
            // Two uses leave one child skill object with this id, so the object is reused, not
            // added.
            Assert.Single(player.GetComponentsInChildren<BattleSkillObject>(), s => s.ID == id);

            bm.SummonEnemy(UnitInfo.E_Melee, Field + new Vector3(0, 0, 4));
            var enemy = bm.GetNearestEnemy(Field);
            // Cast spawns a summon at Field, takes the newest ally and aims its skill by storing
            // the enemy hash as text before OnTrigger.
            void Cast(string summonId)
            {
                bm.SummonSummon(summonId, Field, Vector3.forward);
                var ally = bm.Allies.Last();
                ally.ActiveSkillManager.SummonInBattleUI_Hash = enemy.Hash.ToString();
                ally.OnTrigger();
            }
            // Both start at half HP, so a charge on the player has room to show.
            player.TakeDamage(player.MaxHP / 2);
            enemy.TakeDamage(enemy.MaxHP / 2);
            float playerHP = player.CurHP, enemyHP = enemy.CurHP;
            Cast(SummonInfo.A_N_AngelMage);
            EngineHost.Run(1f);
            Assert.True(player.CurHP > playerHP, "the barrier charges the player");
            // The barrier leaves the enemy's HP unchanged.
            Assert.Equal(enemyHP, enemy.CurHP);

            Cast(SummonInfo.A_N_IceMage);
            var pos = enemy.transform.position;
            // Pushed one unit right; after a step the frozen enemy stands where it was.
            enemy.transform.position += Vector3.right;
            EngineHost.Step();
            Assert.True(enemy.GetComponentInChildren<FreezeMonoBuffer>(), "the blizzard freezes the enemy in range");
            Assert.Equal(pos, enemy.transform.position);
            EngineHost.Run(2.1f);
            Assert.True(enemy.CurHP < enemyHP, "and hurts it");
            Assert.False(enemy.GetComponentInChildren<FreezeMonoBuffer>(), "until its time is over");

            enemyHP = enemy.CurHP;
            // Moved 10 ahead of Field; the damage must land during Cast itself, with no step
            // between.
            enemy.transform.position = Field + Vector3.forward * 10;
            Cast(SummonInfo.A_N_Death);
            Assert.True(enemy.CurHP < enemyHP, "incinerate burns the aimed enemy out of the summon's own range");
            EngineHost.Run(0.5f);
            // After half a second the only skill objects left in the scene are those under the
            // player.
            Assert.Equal(player.GetComponentsInChildren<BattleSkillObject>().Length, Object.FindObjectsOfType<BattleSkillObject>().Length);
        }

        [Fact]
        public void PoolsHandBackReleasedObjectsAndGrowWhileAllAreInUse()
        {
            var player = StartBattle();
            var first = BulletPool.CreateBullet("SKO_BA_RF", hostUnit: player);
            var second = BulletPool.CreateBullet("SKO_BA_RF", hostUnit: player);
            // Both creates run while the first is in use, so the pool gives two objects.
            Assert.NotSame(first, second);

            // Release returns the first bullet to the pool, so the next create of the same id
            // hands it back.
            first.gameObject.Release();
            var reused = BattleManager.Shared.CreateBullet("SKO_BA_RF", player, Vector3.right, new Vector3(1, 2, 3));
            Assert.Null(BattleManager.Shared.CreateBullet("NO_SUCH_BULLET", player));
            Assert.Same(first, reused);
            Assert.True(reused.gameObject.activeSelf);
            // The third argument of CreateBullet sets the forward, the fourth the position.
            Assert.True(Vector3.Distance(new Vector3(1, 2, 3), reused.transform.position) < 1e-4f);
            Assert.True(Vector3.Distance(Vector3.right, reused.transform.forward) < 1e-4f);
            // A bullet created with hostBullet starts at that bullet's position.
            Assert.True(Vector3.Distance(reused.transform.position, BulletPool.CreateBullet("SKO_BA_RF", hostBullet: reused).transform.position) < 1e-4f);

            var fx = EffectPool.CreateEffect("VFX_Boss_Summon_Ro", Vector3.one, Vector3.forward);
            // The effect's Info.Duration plus 0.1 seconds deactivates it, and the next create of
            // the same name reuses it.
            EngineHost.Run(fx.Info.Duration + 0.1f);
            Assert.False(fx.gameObject.activeSelf, "an effect goes back to its pool after its duration");
            Assert.Same(fx, BattleManager.Shared.CreateEffect("VFX_Boss_Summon_Ro", Vector3.zero, Vector3.forward));
        }

        [Fact]
        public void PatternsSpreadStepAlternateAndTurn()
        {
            var player = StartBattle();
            BattleSkillObject.Create("SKO_BA_SG", player).DoSkill(player);
            // SKO_BA_SG spreads five bullets 10 degrees apart, -20 to 20 around the facing,
            // rounded to whole degrees.
            Assert.Equal(new float[] { -20, -10, 0, 10, 20 },
                Active().Select(b => Mathf.Round(Vector3.SignedAngle(Vector3.forward, b.transform.forward, Vector3.up))).OrderBy(a => a));
            // Every bullet starts at FollowPosition plus twice PivotGap.
            Assert.All(Active(), b => Assert.True(Vector3.Distance(player.FollowPosition + player.PivotGap * 2, b.transform.position) < 1e-4f));
            BattleManager.Shared.ReleaseAllBullets();

            BattleSkillObject.Create("SKO_BA_AR", player).DoSkill(player);
            // SKO_BA_AR fires nothing in the first 0.28 seconds, then five bullets in the next
            // 0.45.
            Assert.Empty(Fired(0.28f));
            Assert.Equal(5, Fired(0.45f).Count);
            BattleManager.Shared.ReleaseAllBullets();

            var blades = BattleSkillObject.Create("SKO_BA_DB", player);
            // Run lazily inside Assert.Equal: three DoSkill calls in order, with bullet names
            // alternating Left, Right, Left.
            var names = Enumerable.Range(0, 3).Select(_ =>
            {
                blades.DoSkill(player);
                var name = Active().Single().gameObject.name;
                BattleManager.Shared.ReleaseAllBullets();
                return name;
            });
            Assert.Equal(new[] { "SKO_BA_DB_Left", "SKO_BA_DB_Right", "SKO_BA_DB_Left" }, names);

            var smg = BattleSkillObject.Create("SKO_BA_SM", player);
            // AngleGap from Tables is the centre angle of each side, and a bullet may lie up to
            // about 15 degrees off it.
            float gap = Tables.GetFloat("AngleGap");
            // Side -1 needs a negative SignedAngle around up, the left, so the alternation starts
            // left.
            foreach (var side in new[] { -1, 1, -1 })
            {
                smg.DoSkill(player);
                float angle = Vector3.SignedAngle(Vector3.forward, Active().Single().transform.forward, Vector3.up);
                Assert.InRange(angle * side, gap - 15.01f, gap + 15.01f);
                BattleManager.Shared.ReleaseAllBullets();
            }
            // facing back, each bullet still turns to its own side
            player.transform.forward = Vector3.back;
            float turned = 0;
            for (int i = 0; i < 20; i++)
            {
                smg.DoSkill(player);
                // Facing back, left is +x, so even (left) shots add x and odd (right) shots
                // subtract it; a positive total shows the sides held despite the spread.
                turned += Active().Single().transform.forward.x * (i % 2 == 0 ? 1 : -1);
                BattleManager.Shared.ReleaseAllBullets();
            }
            Assert.True(turned > 0);
        }

        [Fact]
        public void DashesCarryThePlayerTwoUnitsAlongItsFacingOrTowardItsTarget()
        {
            var player = StartBattle();
            BattleSkillObject.Create("SK_RV_1", player).DoSkill(player);
            EngineHost.Run(0.1f);
            // After 0.1 s the player is 0.5 to 2 units ahead, so the dash moves over time rather
            // than jumping.
            Assert.InRange(player.transform.position.z - Field.z, 0.5f, 2f);
            EngineHost.Run(0.2f);
            // By 0.3 s it stops 2 units ahead of Field.
            Assert.True(Vector3.Distance(Field + Vector3.forward * 2, player.transform.position) < 1e-3f);

            var start = player.transform.position;
            BattleManager.Shared.SummonEnemy(UnitInfo.E_Melee, start + Vector3.right * 6);
            // Given an enemy 6 units to the right, SK_RV_3 dashes 2 units toward it, not along the
            // facing.
            BattleSkillObject.Create("SK_RV_3", player).DoSkill(player, BattleManager.Shared.GetNearestEnemy(start));
            EngineHost.Run(0.5f);
            Assert.True(Vector3.Distance(start + Vector3.right * 2, player.transform.position) < 1e-3f);
        }
    }
}
