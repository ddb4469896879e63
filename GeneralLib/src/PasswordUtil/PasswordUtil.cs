using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GeneralLib.PasswordUtil
{
    /// <summary>
    /// Encrypts the passwords, licence key and install date kept in the settings files, and
    /// decrypts them back (AES, Base64 text). An empty text stays empty.
    /// </summary>
    public static class PasswordUtil
    {
        private static readonly byte[] salt = Encoding.UTF8.GetBytes("GeneralLib.PasswordUtil");

        private static SymmetricAlgorithm CreateCipher()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes("ADNetworkManagerSettings", salt, 1000))
            {
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
            }
            return aes;
        }

        public static string GetEncryptPasswordString(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            using (SymmetricAlgorithm aes = CreateCipher())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string GetDecryptedPasswordString(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            using (SymmetricAlgorithm aes = CreateCipher())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
