/*
 * Checks that single and ten-draw gacha add the drawn cards to the owned lists, show the new-item
 * toast and survive a reload. A draw result reads "id*count". A second test draws 5000 times from
 * the default summon table and checks how often normal and ancient summons come up.
 */
using System.Linq;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public class J10_GachaTests
    {
        [Fact]
        public void Gacha_and_many_gacha_add_the_drawn_cards()
        {
            string dir = SavedGame.NewPlayer();

            string drawn = UserData.Gacha(E_ItemType.Summon);
            // Part 0 is the id and part 1 is the count added; for a new player that count equals
            // the owned count.
            string[] split = drawn.Split('*');
            Assert.Equal(int.Parse(split[1]), UserData.GetSummonOwnInfo(split[0]).Count);
            Assert.Contains("Toast: You got a new item!", SavedGame.Log);

            var results = UserData.ManyGacha_Summon(E_ItemType.Weapon, 10);
            Assert.Equal(10, results.Count);
            foreach (var id in results.Select(r => r.Split('*')[0]).Distinct())
            {
                // An id drawn several times owns as many cards as it was drawn.
                Assert.Equal(results.Count(r => r.StartsWith(id + "*")), UserData.GetWeaponOwnInfo(id).Count);
            }

            SavedGame.Restart(dir);
            // The ten weapon cards drawn are the only weapons owned after the reload.
            Assert.Equal(10, UserData.Weapon.OwnList.Sum(w => w.Count));
        }

        [Fact]
        public void Draws_follow_the_tables_weights()
        {
            SavedGame.NewPlayer();
            var table = GachaDataTable.Instance.GetData(GachaDataTable.GetKey(E_ItemType.Summon, E_GachaType.Default));
            var draws = Enumerable.Range(0, 5000).Select(_ => table.Gacha()).ToList();

            // weights per summon: Normal 400 ... Ancient 20 of 5000 in all
            Assert.InRange(draws.Count(d => d.StartsWith("A_N_")), 1800, 2200);
            // The expected counts are 2000 normal and 100 ancient out of 5000 draws; the ranges
            // allow ±200 and ±40.
            Assert.InRange(draws.Count(d => d.StartsWith("A_A_")), 60, 140);
        }
    }
}
