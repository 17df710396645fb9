/*
 * StaticData boots the game, hands the table helper a parser and loads every shipped table; later
 * test files call it to get this data. The tests query the tables by id and by key and check
 * counts and version text. They also build a temporary folder whose table repeats an id or a key
 * and expect loading to throw. Without a versions file, the load must report failure through the
 * callback.
 */
using System;
using System.IO;
using Lanlezo.Statics;
using UnityEngine;
using Xunit;

namespace ValdaRix.Tests
{
    public static class StaticData
    {
        public static void Load()
        {
            Game.Start();
            Helper.Init(new Parser());
            bool loaded = false;
            // The assertion right after this call only passes if Load runs the callback before it
            // returns.
            Helper.Load(ok => loaded = ok);
            Assert.True(loaded);
        }
    }

    public class J05_StaticDataTests
    {
        [Fact]
        public void Load_fills_every_table_and_answers_by_id_and_key()
        {
            StaticData.Load();
            StaticData.Load(); // a second load replaces the tables

            var byKey = DataBase.Get<WeaponInfo>(WeaponInfo.W_L_RV);
            Assert.Equal(4, byKey.Rarity);
            // Looking up by key and by id must return the same instance.
            Assert.Same(byKey, DataBase.Get<WeaponInfo>(byKey.id));
            Assert.Equal(49, DataBase.GetCount<WeaponInfo>());
            Assert.Contains(WeaponInfo.W_A_DB, DataBase.GetKeys<WeaponInfo>());
            Assert.Contains(byKey.id, DataBase.GetIds<WeaponInfo>());
            // All 49 weapons come back when listed by key, which means the keys are unique as
            // well.
            Assert.Equal(49, DataBase.GetValues<WeaponInfo>(DataBase.TYPE_BY.KEY).Length);
            Assert.Equal(35, DataBase.GetValuesToList<SummonInfo>(DataBase.TYPE_BY.ID).Count);
            Assert.True(DataBase.Get<UnitInfo>(UnitInfo.E_Ranged_Boss).IsRange);
            Assert.Contains("\"StageInfo\":1", Helper.staticVersions);
        }

        [Fact]
        public void A_table_file_with_a_duplicate_id_or_key_is_refused()
        {
            string dir = Directory.CreateTempSubdirectory("valdarix-statics").FullName;
            File.WriteAllText(Path.Combine(dir, "versions.txt"), "{\"result\":{\"versions\":{\"StageBosses\":1}}}");
            // Two rows share id 10 while their keys differ.
            File.WriteAllText(Path.Combine(dir, "StageBosses.json"), "[{\"id\":10,\"key\":\"10\"},{\"id\":10,\"key\":\"20\"}]");
            EngineHost.Reset(dir, dir, AppContext.BaseDirectory, 1);
            Helper.Init(new Parser());
            // A duplicate throws a plain Exception whose message names the duplicate and the table
            // class.
            var e = Assert.Throws<Exception>(() => Helper.Load(null));
            Assert.StartsWith("ERROR Duplicate : [class : Lanlezo.Statics.StageBosses]", e.Message);

            // Now the ids differ but the key "10" repeats, which must also throw.
            File.WriteAllText(Path.Combine(dir, "StageBosses.json"), "[{\"id\":10,\"key\":\"10\"},{\"id\":20,\"key\":\"10\"}]");
            Assert.Throws<Exception>(() => Helper.Load(null));
            // Without versions.txt no table is named, and Load reports false through the callback
            // instead of throwing.
            File.Delete(Path.Combine(dir, "versions.txt"));
            // A nullable value separates "callback never ran" (null) from a reported failure
            // (false).
            bool? loaded = null;
            Helper.Load(ok => loaded = ok);
            Assert.False(loaded);
            StaticData.Load(); // the shipped tables again for the tests after this one
        }
    }
}
