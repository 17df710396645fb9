/*
 * Checks stat upgrades bought with gold: a refusal when gold is short, the table cost of each
 * level, the effect on attack, crit, defence, HP and total power, and saving across a restart. It
 * also checks the level cap, and the power added by equipping a summon.
 */
using Lanlezo.Statics;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public class J09_UpgradeTests
    {
        [Fact]
        public void An_upgrade_spends_the_tables_cost_raises_the_level_up_to_the_max_and_the_stats_follow()
        {
            string dir = SavedGame.NewPlayer();
            var power = UserData.TotalPower;
            // A new player starts with a 5% crit rate and a 1.5× crit multiplier.
            Assert.Equal(0.05f, UserData.GetCritRate(), 3);
            Assert.Equal(1.5f, UserData.GetCritDmgMult(), 3);

            Assert.False(UserData.TryUpgradeStat(E_UpgradeCategory.Offense_Damage, true));
            Assert.Contains("Toast: Not enough gold.", SavedGame.Log);
            Assert.Equal(0, UserData.Upgrade.GetLevel(E_UpgradeCategory.Offense_Damage));

            UserData.AddGold(1000);
            // The first damage level costs 100 (1000 to 900) and the second costs 200 (900 to
            // 700).
            Assert.True(UserData.TryUpgradeStat(E_UpgradeCategory.Offense_Damage));
            Assert.Equal(900, UserData.Currency.Gold);
            Assert.True(UserData.TryUpgradeStat(E_UpgradeCategory.Offense_Damage));
            Assert.Equal(700, UserData.Currency.Gold);
            Assert.True(UserData.TryUpgradeStat(E_UpgradeCategory.Acc));
            Assert.True(UserData.TryUpgradeStat(E_UpgradeCategory.CriticalDmg));
            // One Acc and one CriticalDmg upgrade cost 200 between them, leaving 500.
            Assert.Equal(500, UserData.Currency.Gold);

            Assert.Equal(60f, UserData.GetPlayerStat().Attack);
            Assert.True(UserData.TotalPower > power + 19);
            // After those two upgrades, crit rate goes from 0.05 to 0.06 and the crit multiplier
            // from 1.5 to 1.6.
            Assert.Equal(0.06f, UserData.GetCritRate(), 3);
            Assert.Equal(1.6f, UserData.GetCritDmgMult(), 3);

            SavedGame.Restart(dir);
            Assert.Equal(2, UserData.Upgrade.GetLevel(E_UpgradeCategory.Offense_Damage));
            Assert.Equal(60f, UserData.GetPlayerStat().Attack);

            UserData.AddGold(100000);
            var stat = UserData.GetPlayerStat();
            Assert.True(UserData.TryUpgradeStat(E_UpgradeCategory.Defence));
            // A defence upgrade adds 5 defence and leaves crit chance and crit damage unchanged.
            Assert.Equal((stat.Defense + 5f, stat.CriticalChance, stat.CriticalDamage),
                (UserData.GetPlayerStat().Defense, UserData.GetPlayerStat().CriticalChance, UserData.GetPlayerStat().CriticalDamage));
            power = UserData.TotalPower;
            UserData.AddSummonCard(SummonInfo.A_N_IceMage);
            UserData.EquipSummonAt(0, SummonInfo.A_N_IceMage);
            Assert.Equal(power + 110, UserData.TotalPower); // level 1: attack 10, hp 100

            int max = Upgrade_OffenseTable.Instance.MaxLv;
            // Trying two more times than the max shows that extra attempts do not raise the level
            // past it.
            for (int i = 0; i < max + 2; i++)
            {
                UserData.TryUpgradeStat(E_UpgradeCategory.Hp);
            }
            Assert.Equal(max, UserData.Upgrade.GetLevel(E_UpgradeCategory.Hp));
            Assert.False(UserData.TryUpgradeStat(E_UpgradeCategory.Hp));
            // HP max is 2000 plus 500 per level; with a max of 10, for example, it would be 7000.
            Assert.Equal(2000f + 500f * max, UserData.GetPlayerStat().HpMax);
        }
    }
}
