using System;

namespace LDCrypto
{
    /// <summary>
    /// Decryption of the single sign-on reply that bllLogin.Decrypt reads: the new user id is
    /// decrypted with the shared Key, a per-user key is derived from that user id, and the flag,
    /// the user name and the password are decrypted with the per-user key.
    /// Written from its only caller (bllLogin); the library, and with it the product's single
    /// sign-on scheme, is not in the source: each member that would decrypt throws.
    /// </summary>
    public static class EncryptDecrypt
    {
        /// <summary>The key shared with the sign-on server; set before the calls below.</summary>
        public static string Key { get; set; }

        /// <summary>Decrypts the user id that the sign-on server sent, with the shared Key.</summary>
        public static string UsernameDecrypt(string cipherText)
        {
            throw NotInThisBuild("UsernameDecrypt");
        }

        /// <summary>The per-user key derived from the shared Key and the user id.</summary>
        public static string IntializeKey(string userName)
        {
            throw NotInThisBuild("IntializeKey");
        }

        /// <summary>Decrypts a text with the given key.</summary>
        public static string M_DecryptData(string key, string cipherText)
        {
            throw NotInThisBuild("M_DecryptData");
        }

        static NotSupportedException NotInThisBuild(string member)
        {
            return new NotSupportedException("The product's single sign-on scheme is not part of this build (LDCrypto.EncryptDecrypt." + member + ").");
        }
    }
}
