using System;
using System.Security.Cryptography;
using System.Text;

namespace Lanlezo.Core
{
    // Encrypts the user record (User.cs reaches it as Encrypt): AES with a key derived from DecayCoreManager's key.
    public static class StringCipher
    {
        static Aes Create(int key)
        {
            var aes = Aes.Create();
            aes.Key = SHA256.HashData(BitConverter.GetBytes(key));
            return aes;
        }

        public static string Encrypt(string text, int key)
        {
            using var aes = Create(key);
            var iv = RandomNumberGenerator.GetBytes(16);
            return Convert.ToBase64String([.. iv, .. aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv)]);
        }

        public static string Decrypt(string text, int key)
        {
            using var aes = Create(key);
            var all = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(aes.DecryptCbc(all.AsSpan(16), all.AsSpan(0, 16)));
        }
    }
}
