using System;
using System.Security.Cryptography;
using System.Text;

namespace Lanlezo.Core
{
    // 유저 기록 암호화 (AES, 키는 DecayCoreManager 의 키에서 만든다)
    public static class StringCipher
    {
        /// <summary>
        /// The key is the SHA-256 of the int's bytes, which gives 32 bytes and so AES-256. The same
        /// int always gives the same key.
        /// </summary>
        static Aes Create(int key)
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
                aes.Key = sha.ComputeHash(BitConverter.GetBytes(key));
            return aes;
        }

        public static string Encrypt(string text, int key)
        {
            using var aes = Create(key);
            using var enc = aes.CreateEncryptor();
            var data = Encoding.UTF8.GetBytes(text);
            var body = enc.TransformFinalBlock(data, 0, data.Length);
            // Layout is the 16-byte IV (random for each new Aes), then the ciphertext, then Base64
            // of the whole. Decrypt expects exactly this layout.
            var all = new byte[16 + body.Length];
            aes.IV.CopyTo(all, 0);
            body.CopyTo(all, 16);
            return Convert.ToBase64String(all);
        }

        public static string Decrypt(string text, int key)
        {
            using var aes = Create(key);
            var all = Convert.FromBase64String(text);
            var iv = new byte[16];
            // Input shorter than 16 bytes after Base64 decoding throws here.
            Array.Copy(all, iv, 16);
            using var dec = aes.CreateDecryptor(aes.Key, iv);
            return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, 16, all.Length - 16));
        }
    }
}
