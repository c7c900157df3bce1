using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace winreg.Helpers
{
    /// <summary>
    /// Encrypts the values the program keeps in local settings and in the logins table (saved
    /// passwords, the last sync time). AES with a random IV in front of the cipher text, as Base64.
    /// </summary>
    public static class CryptoHelper
    {
        private static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("winreg.CryptoHelper"));

        public static string Encrypt(string plainText)
        {
            if (plainText == null) return null;
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                byte[] result = new byte[aes.IV.Length + data.Length];
                aes.IV.CopyTo(result, 0);
                data.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        /// <summary>
        /// A missing or empty value gives an empty string.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText)) return "";
            byte[] all = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                byte[] iv = all[..16];
                return Encoding.UTF8.GetString(aes.DecryptCbc(all[16..], iv));
            }
        }
    }
}
