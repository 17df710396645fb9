/*
 * Checks that the Locale extension picks its text by App.Language: English and Korean each give
 * their own string, and Japanese gives the English one. Rarity helpers return a hex colour and a
 * name key that is itself localised. The language is a shared static, so the test sets it back to
 * English at the end.
 */
using Lanlezo.Core;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public class J06_LocaleTests
    {
        [Fact]
        public void Text_follows_the_language_and_rarities_have_colour_and_name()
        {
            StaticData.Load();
            App.Language = SystemLanguage.English;
            Assert.Equal("You got a new item!", "Item_Gacha_Win".Locale());

            App.Language = SystemLanguage.Korean;
            Assert.Equal("새 아이템을 얻었습니다!", "Item_Gacha_Win".Locale());
            Assert.Equal("전설", Config.GetRarityName(E_Rarity.LEGEND).Locale());

            Assert.Equal("#E8CA74", Config.GetRarityColor(E_Rarity.LEGEND));
            Assert.Equal("#838383", Config.GetRarityColor(E_Rarity.Normal));
            Assert.Equal("rarity_txt_Ancient", Config.GetRarityName(E_Rarity.ANCIENT));

            App.Language = SystemLanguage.Japanese;
            Assert.Equal("Not enough gold.", "ErrorMsg_GoldNotEnough".Locale());
            App.Language = SystemLanguage.English;
        }
    }
}
