/*
 * Saves under the save folder of the directory Game.Start returns. By default both the file name
 * and the text are stored as Base64 of their UTF-8 bytes; with the two false flags the text is
 * stored raw under the plain name. Bytes round-trip unchanged, and loading a missing name gives
 * null.
 */
using System;
using System.IO;
using System.Text;
using Lanlezo.Core;
using Xunit;

namespace ValdaRix.Tests
{
    public class J03_FileSaveTests
    {
        [Fact]
        public void SavesAndLoadsTextAndBytesUnderPersistentDataPath()
        {
            string dir = Game.Start();

            FileSaveUtil.Save("slot1", "{\"gold\":10}");
            // The key "slot1" becomes the file name as Base64 of its UTF-8 bytes, and the file
            // holds the encoded JSON, not the plain text.
            string file = Path.Combine(dir, "save", Convert.ToBase64String(Encoding.UTF8.GetBytes("slot1")));
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"gold\":10}")), File.ReadAllText(file));
            Assert.Equal("{\"gold\":10}", FileSaveUtil.Load("slot1"));

            FileSaveUtil.Save("plain", "raw", false, false);
            Assert.Equal("raw", File.ReadAllText(Path.Combine(dir, "save", "plain")));

            FileSaveUtil.SaveBytes("bin", new byte[] { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, FileSaveUtil.LoadBytes("bin"));

            Assert.Null(FileSaveUtil.Load("missing"));
            Assert.Null(FileSaveUtil.LoadBytes("missing"));
        }
    }
}
