/*
 * Encrypts the UTF-8 bytes of a string in one TransformFinalBlock call and returns the result as
 * Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BrareRo.Helper
{
    /// <summary>
    /// Encrypts sign-in values for the passport calls: AES-128-CBC, PKCS7, Base64 text.
    /// </summary>
    public static class AESHelper
    {
        private const string Key = "YOUR_AES_KEY_16B";

        public static string EncryptStringToAes(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                // Key and IV both come from this text, so its UTF-8 form must be exactly 16 bytes,
                // which also sets AES-128.
                aes.Key = Encoding.UTF8.GetBytes(Key);
                aes.IV = Encoding.UTF8.GetBytes(Key);
                byte[] data = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
