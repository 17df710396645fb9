/*
 * Checks the User record file across simulated restarts. Restart starts the host on a directory,
 * sets the encoding key, clears User's private static record through reflection and calls Init, so
 * every value read afterwards must come from disk. The tests cover saving and reloading with a
 * plain key and a coded key, capping of skin pieces, the daily banner reset, and recovery from an
 * empty file.
 */
using System;
using System.IO;
using System.Reflection;
using Lanlezo.Core;
using UnityEngine;
using Xunit;

namespace ValdaRix.Tests
{
    public class J04_UserRecordTests
    {
        /// <summary>
        /// Handle on User's private static _data; setting it to null forces User.Init to read the
        /// file again instead of keeping the copy in memory.
        /// </summary>
        static readonly FieldInfo Data = typeof(User).GetField("_data", BindingFlags.NonPublic | BindingFlags.Static);

        static void Restart(string dir, int key)
        {
            Host.Start(dir);
            DecayCoreManager.Inst.EncodedKey = key;
            Data.SetValue(null, null);
            User.Init();
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(4321)]
        public void RecordIsSavedAndFoundAgain(int key)
        {
            string dir = Game.Start();
            Restart(dir, key);
            // A new record starts with CoreConst.DEFAULT_KEY_CNT keys.
            Assert.Equal(CoreConst.DEFAULT_KEY_CNT, User.Key);

            int heard = 0;
            // A single coin assignment must raise the change event exactly once; the handler is
            // then cleared so later steps do not count.
            User.OnChangedCoinEvent = () => heard++;
            User.Coin = 250;
            User.OnChangedCoinEvent = null;
            Assert.Equal(1, heard);
            User.Key = 7;
            User.Stage = 12;
            User.IncreaseSkinCnt(3, 4);
            User.SetSkinUnlocked(5);
            User.IncreaseBannerCount(2);
            User.Save();

            string text = File.ReadAllText(Path.Combine(dir, "userdata.dat"));
            // With key -1 the record is written as readable JSON containing "coin":250; with key
            // 4321 that text must not appear in the file.
            Assert.Equal(key < 0, text.Contains("\"coin\":250"));

            Restart(dir, key);
            Assert.Equal((250, 7, 12), (User.Coin, User.Key, User.Stage));
            Assert.Equal(4, User.GetSkinCnt(3));
            Assert.True(User.IsSkinUnlocked(5) && User.IsSkinFound(5));
            Assert.False(User.IsSkinUnlocked(3));
            // Banner 2 was increased once, so both its total and its daily count read 1 after the
            // reload.
            Assert.Equal((1, 1), (User.GetBannerCount(2), User.GetDailyBannerCount(2)));

            File.Delete(Path.Combine(dir, "userdata.dat"));
            // Nothing has changed since the reload, so this Save must not recreate the deleted
            // file.
            User.Save();
            Assert.False(File.Exists(Path.Combine(dir, "userdata.dat")));
        }

        [Fact]
        public void SkinPiecesAreCappedByTheSkinTableAndTheDailyBannerCountRestartsAfterADay()
        {
            Restart(Game.Start(), -1);
            PieceIncEvent increased = null;
            string check = null;
            GameEvent.ProductIncreaseEvent = e => increased = e;
            GameEvent.ProductCheckEvent = s => check = s;
            try
            {
                // Asking for 25 pieces is capped at the skin table's piece_cnt for skin 3, and the
                // increase event reports that capped count.
                User.IncreaseSkinCnt(3, 25);
                Assert.Equal(DecayCoreManager.Inst.SkinTableInfo[3].piece_cnt, User.GetSkinCnt(3));
                Assert.Equal((3, User.GetSkinCnt(3)), (increased.skinID, increased.pieceCnt));
                // A large negative amount floors at zero rather than going negative.
                User.IncreaseSkinCnt(3, -99);
                Assert.Equal(0, User.GetSkinCnt(3));
                User.SetSkinUnlocked(4);
                // Unlocking skin 4 raises the check event with "SkinUnlock" and fills its pieces
                // to the table count.
                Assert.Equal(("SkinUnlock", DecayCoreManager.Inst.SkinTableInfo[4].piece_cnt), (check, User.GetSkinCnt(4)));
            }
            finally
            {
                // GameEvent hooks are static, so they are cleared even when an assertion fails, to
                // keep them from reaching later tests.
                GameEvent.ProductIncreaseEvent = null;
                GameEvent.ProductCheckEvent = null;
            }

            User.IncreaseBannerCount(1);
            User.IncreaseBannerCount(1);
            ((User.UserData)Data.GetValue(null)).banner_daily_time[1] -= 25 * 3600;
            Assert.Equal(0, User.GetDailyBannerCount(1));
            User.IncreaseBannerCount(1);
            // The next increase makes the total 3 and restarts the daily count at 1.
            Assert.Equal((3, 1), (User.GetBannerCount(1), User.GetDailyBannerCount(1)));
        }

        [Fact]
        public void AnEmptyRecordFileGivesAFreshRecord()
        {
            string dir = Game.Start();
            Restart(dir, -1);
            User.Coin = 5;
            User.Save();
            // Overwriting the saved record with an empty file must give a fresh record on the next
            // load.
            File.WriteAllText(Path.Combine(dir, "userdata.dat"), "");

            Restart(dir, -1);
            Assert.Equal(0, User.Coin);
            // The fresh record leaves no entry under USER_DATA_KEY in PlayerPrefs.
            Assert.False(PlayerPrefs.HasKey(CoreConst.USER_DATA_KEY));
        }
    }
}
