using System;
using Lanlezo.Statics;
using Xunit;

namespace ValdaRix.Tests
{
    public static class StaticData
    {
        /// <summary>Starts the program and loads the shipped tables as the game's start does.</summary>
        public static void Load()
        {
            Game.Start();
            Helper.Init(new Parser());
            bool loaded = false;
            Helper.Load(ok => loaded = ok);
            Assert.True(loaded);
        }
    }

    public class J05_StaticDataTests
    {
        class Row : Data { public string Name; }

        [Fact]
        public void Load_fills_every_table_and_answers_by_id_and_key()
        {
            StaticData.Load();
            StaticData.Load(); // a second load replaces the tables

            var byKey = DataBase.Get<WeaponInfo>(WeaponInfo.W_L_RV);
            Assert.Equal(4, byKey.Rarity);
            Assert.Same(byKey, DataBase.Get<WeaponInfo>(byKey.id));
            Assert.Equal(49, DataBase.GetCount<WeaponInfo>());
            Assert.Contains(WeaponInfo.W_A_DB, DataBase.GetKeys<WeaponInfo>());
            Assert.Contains(byKey.id, DataBase.GetIds<WeaponInfo>());
            Assert.Equal(49, DataBase.GetValues<WeaponInfo>(DataBase.TYPE_BY.KEY).Length);
            Assert.Equal(35, DataBase.GetValuesToList<SummonInfo>(DataBase.TYPE_BY.ID).Count);
            Assert.True(DataBase.Get<UnitInfo>(UnitInfo.E_Ranged_Boss).IsRange);
            Assert.Contains("\"StageInfo\":1", Helper.staticVersions);
        }

        [Fact]
        public void A_duplicate_id_or_key_is_refused()
        {
            DataBase.Clear(typeof(Row));
            var e = Assert.Throws<Exception>(() => DataBase.Parse<Row>("[{\"id\":1,\"key\":\"a\"},{\"id\":1,\"key\":\"b\"}]"));
            Assert.StartsWith("ERROR Duplicate", e.Message);

            DataBase.Clear(typeof(Row));
            Assert.Throws<Exception>(() => DataBase.Parse<Row>("[{\"id\":1,\"key\":\"a\"},{\"id\":2,\"key\":\"a\"}]"));

            DataBase.Clear(typeof(Row));
            DataBase.Parse<Row>("[{\"id\":1,\"key\":\"a\",\"Name\":\"x\"},{\"id\":2,\"key\":\"b\"}]");
            Assert.Equal("x", DataBase.Get<Row>("a").Name);
            Assert.Equal(2, DataBase.GetCount<Row>());
        }
    }
}
