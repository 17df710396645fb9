/*
 * Checks LocalDataManager answers against the shipped tables once scene 1 is loaded. It covers
 * lookups by id, stage-scaled enemy stats and boss stages, the huddle-stage order, the player
 * level curve, card requirements, and gacha rarity and draws.
 */
using System;
using System.Linq;
using Lanlezo.Statics;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public class J07_GameTablesTests
    {
        [Fact]
        public void Lookups_enemy_stats_and_huddle_stages_answer_from_the_shipped_data()
        {
            Game.Scene1();
            Assert.Equal("A_Death", LocalDataManager.GetSummonInfo(SummonInfo.A_L_Death).UnitId);
            Assert.Equal("SKO_BA_DB", LocalDataManager.GetWeaponInfo(WeaponInfo.W_E_DB).BA_Id);
            Assert.False(LocalDataManager.GetUnitInfo(UnitInfo.E_Melee).IsRange);
            Assert.NotNull(LocalDataManager.GetBossUnitInfo(10));
            Assert.NotNull(LocalDataManager.GetSkillInfo("SKO_Blizzard"));
            Assert.NotNull(LocalDataManager.GetBulletInfo("SKO_BA_RV_Left"));
            Assert.NotNull(LocalDataManager.GetEffectInfo("VFX_Boss_Summon_Ro"));
            Assert.Equal("Legend", LocalDataManager.GetLocaleText("rarity_txt_Legend").en);

            // Enemy stats grow 1% per stage: 1.01^9 ≈ 1.0937 for stage 9 and 1.01^10 ≈ 1.1046 for
            // stage 10.
            float growth9 = MathF.Pow(1.01f, 9), growth10 = MathF.Pow(1.01f, 10);
            var normal = LocalDataManager.GetEnemyStatOfStage(9);
            var boss = LocalDataManager.GetEnemyStatOfStage(10);
            Assert.False(LocalDataManager.IsBossStage(9));
            Assert.True(LocalDataManager.IsBossStage(10));
            // A normal stage's max HP is the table's EnemyHp times the growth, compared to one
            // decimal place.
            Assert.Equal(float.Parse(LocalDataManager.GetStageInfo(9).EnemyHp) * growth9, normal.HpMax, 1);
            // On a boss stage, attack is the table's EnemyAtk times the growth times 10.
            Assert.Equal(float.Parse(LocalDataManager.GetStageInfo(10).EnemyAtk) * growth10 * 10, boss.Attack, 1);

            // The next huddle stage after stage 6 is 10, and the last one in the table is 15.
            Assert.Equal(10, LocalDataManager.GetNextHuddleStageInfo(6).Stage);
            Assert.Equal(15, LocalDataManager.GetLastHuddleStageInfo().Stage);
        }

        [Fact]
        public void Level_and_exp_from_accumulated_exp_carry_over_several_levels()
        {
            Game.Scene1();
            // the shipped curve needs 100 exp per level: 100, 200, 300, ...
            Assert.Equal(300, (int)LocalDataManager.GetNextLevelUpRequireExp_Player(3));
            // The accumulated total to pass level 3 is 100 + 200 + 300 = 600.
            Assert.Equal(600, (int)LocalDataManager.GetLevelUpRequireExp_Acc_Player(3));

            Assert.Equal(1, LocalDataManager.GetCurrentLevelByAccExp(1, 99));
            // Starting at level 1, 650 exp pays 600 for three level-ups to reach level 4 and
            // leaves 50; 99 exp is short of the first 100 and stays at level 1.
            Assert.Equal(4, LocalDataManager.GetCurrentLevelByAccExp(1, 650));
            Assert.Equal(50, (int)LocalDataManager.GetCurExpByAccExp(1, 650));
            Assert.Equal(99, (int)LocalDataManager.GetCurExpByAccExp(1, 99));
            // Level 4 needs 400 exp to advance, so the 50 left over gives a rate of 0.125.
            Assert.Equal(50f / 400f, LocalDataManager.GetExpRateByAccExp(1, 650), 3);

            Assert.Equal(30, LocalDataManager.GetNextLevelUpRequireCardAmount(3));
        }

        [Fact]
        public void Gacha_rarity_follows_the_rates_and_draws_come_from_the_tables()
        {
            Game.Scene1();
            // Two rarity entries of equal weight, so each should come up about half the time.
            var half = new[] { new GachaRateInfo { Index = "0", rate = 50 }, new GachaRateInfo { Index = "6", rate = 50 } };
            int ancient = Enumerable.Range(0, 400).Count(_ => LocalDataManager.GetRandomRarity(half) == E_Rarity.ANCIENT);
            // The expected count is 200 of 400 with a standard deviation of 10, so 150 to 250
            // allows five deviations either way.
            Assert.InRange(ancient, 150, 250);

            Assert.Equal(30f, LocalDataManager.GetGachaRate(E_Rarity.RARE));
            Assert.Equal(3f, LocalDataManager.GetGachaRate(E_Rarity.LEGEND));

            var summons = Enumerable.Range(0, 50).Select(_ => LocalDataManager.GetGachaResult_Summon()).ToList();
            var weapons = Enumerable.Range(0, 50).Select(_ => LocalDataManager.GetGachaResult_Weapon()).ToList();
            Assert.True(summons.Select(s => s.Rarity).Distinct().Count() > 2);
            Assert.True(weapons.Select(w => w.Rarity).Distinct().Count() > 2);
            // Each drawn weapon is the same instance the table holds under its key, not a copy.
            Assert.All(weapons, w => Assert.Same(w, DataBase.Get<WeaponInfo>(w.key)));
        }
    }
}
