/*
 * Adds string extensions that convert text to Base64 through its UTF-8 bytes and back, so
 * DecodeFromBase64 reverses EncodeToBase64.
 */
using System;
using UnityEngine;

namespace Lanlezo.Core
{
    public static class  ExtensionMethod
    {
        public static string EncodeToBase64(this string txt)
        {
            byte[] txtByte = System.Text.Encoding.UTF8.GetBytes(txt);
            return Convert.ToBase64String(txtByte);
        }

        public static string DecodeFromBase64(this string base64)
        {
            // Throws FormatException when the input is not valid Base64 text.
            byte[] txtByte = Convert.FromBase64String(base64);
            return System.Text.Encoding.UTF8.GetString(txtByte);
        }
    }
}
