/*
 * Checks summon cards: refusals with too few cards, a level-up that spends cards, levelling up
 * every eligible summon, equipping into a slot with its effect on power, and reloading equip
 * slots, levels and counts.
 */
using ValdaRix.Common;
using Lanlezo.Statics;
using Xunit;

namespace ValdaRix.Tests
{
    public class J11_SummonCardTests
    {
        [Fact]
        public void Summon_cards_level_up_when_enough_equip_and_survive_a_reload()
        {
            string dir = SavedGame.NewPlayer();
            const string ice = SummonInfo.A_N_IceMage, death = SummonInfo.A_N_Death;

            Assert.Equal(1, UserData.AddSummonCard(ice));
            Assert.False(UserData.LevelUpSummon(ice, true));
            Assert.Contains("Toast: Not enough summon cards.", SavedGame.Log);
            // Only one card is owned, so spending two is refused.
            Assert.False(UserData.UseSummonCard(ice, 2));

            Assert.Equal(3, UserData.AddSummonCard(ice, 2));
            Assert.True(UserData.CheckSummonLevelUpAble(ice));
            // Level 1 to 2 takes 2 of the 3 cards, leaving 1, and attack doubles from 10 to 20.
            Assert.True(UserData.LevelUpSummon(ice));
            Assert.Equal(2, UserData.GetSummonOwnInfo(ice).Level);
            Assert.Equal(1, UserData.GetSummonOwnInfo(ice).Count);
            Assert.Equal(20f, UserData.GetSummonStat(ice).Attack);

            UserData.AddSummonCard(death, 3);
            UserData.AddSummonCard(ice, 3);
            // The returned map gives each summon's new level: ice goes from 4 cards at level 2 to
            // level 3, and death goes from 3 cards to level 2 with 1 card left.
            var levelled = UserData.LevelUpAllAvailableSummon();
            Assert.Equal(3, levelled[ice]);
            Assert.Equal(2, levelled[death]);
            Assert.False(UserData.CheckSummonLevelUpAble_AnyOne());

            var power = UserData.TotalPower;
            UserData.EquipSummonAt(1, ice);
            Assert.True(UserData.CheckSummonEquipped(ice));
            Assert.True(UserData.TotalPower > power);
            // Empty slots are left out, so equipping one summon into slot 1 gives a list with a
            // single entry.
            Assert.Single(UserData.GetSummonEquipList());
            Assert.Equal(1, UserData.GetEquippedSummonIndex_WithRangeCondition(ice, true));

            SavedGame.Restart(dir);
            // Slot positions survive the reload, with empty strings for the unused slots.
            Assert.Equal(new[] { "", ice, "" }, UserData.Summon.EquipList);
            Assert.Equal(3, UserData.GetSummonOwnInfo(ice).Level);
            Assert.Equal(1, UserData.GetSummonOwnInfo(death).Count);

            UserData.UnEquipSummon(ice);
            Assert.False(UserData.CheckSummonEquipped(ice));
        }
    }
}
