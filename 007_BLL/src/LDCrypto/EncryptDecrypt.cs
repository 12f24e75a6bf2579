using System;
using System.Security.Cryptography;
using System.Text;

namespace LDCrypto
{
    /// <summary>
    /// Decryption of the single sign-on reply that bllLogin.Decrypt reads: the new user id is
    /// decrypted with the shared Key, a per-user key is derived from that user id, and the flag,
    /// the user name and the password are decrypted with the per-user key.
    /// Texts are Base64 of AES-256-CBC output (PKCS7) with the 16-byte IV in front; an AES key is
    /// the SHA-256 of the key text in UTF-8.
    /// Written from its only caller (bllLogin); the library is not in the source.
    /// </summary>
    public static class EncryptDecrypt
    {
        /// <summary>The key shared with the sign-on server; set before the calls below.</summary>
        public static string Key { get; set; }

        /// <summary>Decrypts the user id that the sign-on server sent, with the shared Key.</summary>
        public static string UsernameDecrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(Key))
                throw new InvalidOperationException("EncryptDecrypt.Key is not set.");
            return M_DecryptData(Key, cipherText);
        }

        /// <summary>The per-user key: Base64 of SHA-256 over the shared Key and the user id.</summary>
        public static string IntializeKey(string userName)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes((Key ?? string.Empty) + "|" + (userName ?? string.Empty)));
                return Convert.ToBase64String(hash);
            }
        }

        /// <summary>Decrypts Base64 text (IV followed by AES-256-CBC data) with the given key text.</summary>
        public static string M_DecryptData(string key, string cipherText)
        {
            byte[] data = Convert.FromBase64String((cipherText ?? string.Empty).Trim());
            if (data.Length < 32)
                throw new CryptographicException("The encrypted text is too short.");
            using (SHA256 sha = SHA256.Create())
            using (Aes aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
                byte[] iv = new byte[16];
                Buffer.BlockCopy(data, 0, iv, 0, 16);
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, 16, data.Length - 16);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
