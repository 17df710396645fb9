/*
 * SavedGame starts scene 1 on a new or existing save directory and records every log message,
 * because shortage toasts are written to the log as "Toast: ...". The wallet test changes gold,
 * gems, exp, level and battle state, checks the order of change events, and reloads to confirm
 * what was saved. It also checks that a short weapon equip list is filled out on reload, and that
 * in battle a shortage shows one toast popup.
 */
using Lanlezo.Statics;
using System.Collections.Generic;
using UnityEngine;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public static class SavedGame
    {
        public static List<string> Log { get; } = new List<string>();

        public static string NewPlayer() => Restart(null);

        public static string Restart(string dir)
        {
            // Passing null starts a new player; the directory that is used is returned, so the
            // same save can be reopened later.
            dir = Game.Scene1(dir);
            Log.Clear();
            Application.logMessageReceived += (text, stack, type) => Log.Add(text);
            return dir;
        }
    }

    public class J08_WalletTests
    {
        [Fact]
        public void Gold_gem_exp_and_level_change_with_events_refuse_when_short_and_survive_a_restart()
        {
            string dir = SavedGame.NewPlayer();
            Assert.Equal(0, UserData.Currency.Gold);
            Assert.Equal(1, UserData.Currency.Level);
            var heard = new List<string>();
            UserData.OnChangedGoldEvent.AddListener(v => heard.Add("gold " + v));
            UserData.OnChangedGemEvent.AddListener(v => heard.Add("gem " + v));
            UserData.OnChangedExpEvent.AddListener(v => heard.Add("exp " + v));
            UserData.OnChangedLevelEvent.AddListener(v => heard.Add("level " + v));

            // Gold goes 100, then 70; the 71 spend is refused because only 70 is left, and the
            // true flag shows the toast.
            UserData.AddGold(100);
            Assert.True(UserData.UseGold(30));
            Assert.False(UserData.UseGold(71, true));
            Assert.Contains("Toast: Not enough gold.", SavedGame.Log);
            UserData.AddGem(5);
            Assert.False(UserData.UseGem(6, true));
            Assert.Contains("Toast: Not enough gems.", SavedGame.Log);
            Assert.True(UserData.UseGem(2));
            UserData.AddExp(25);
            UserData.LevelUp();
            UserData.Battle.Stage = 7;
            UserData.Battle.IsAutoBattle = true;
            UserData.SaveAll();

            // The refused spends of gold and gems raise no events; only successful changes appear,
            // in the order they happened.
            Assert.Equal(new[] { "gold 100", "gold 70", "gem 5", "gem 3", "exp 25", "level 2" }, heard);

            SavedGame.Restart(dir);
            Assert.Equal(70, UserData.Currency.Gold);
            Assert.Equal(3, UserData.Currency.Gem);
            Assert.Equal(25, UserData.Currency.Exp_Acc);
            Assert.Equal(2, UserData.Currency.Level);
            Assert.Equal(7, UserData.Battle.Stage);
            Assert.True(UserData.Battle.IsAutoBattle);

            UserData.Weapon.EquipList.Clear(); // a saved equip list shorter than three slots
            // Only the weapon section is saved here, so the shortened list is what the reload
            // reads.
            UserData.Save(UserData.E_UserDataType.Weapon);
            SavedGame.Restart(dir);
            // On reload the short list comes back as three slots: the two default weapons and an
            // empty third slot.
            Assert.Equal(new List<string> { WeaponInfo.W_N_RV, WeaponInfo.W_N_SG, "" }, UserData.Weapon.EquipList);
        }

        [Fact]
        public void In_the_running_game_a_shortage_shows_its_toast()
        {
            var bm = Battle.Start();
            Assert.False(UserData.UseGem(UserData.Currency.Gem + 1, true));
            // Asking for one gem more than the player has must open exactly one toast popup in the
            // battle UI, with the gems text in it.
            var toast = Assert.Single(bm.BattleUIMain.ToastPopups);
            Assert.Contains("Not enough gems.", toast.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text);
        }
    }
}
