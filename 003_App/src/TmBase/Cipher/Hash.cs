using System.Linq;
using System.Security.Cryptography;

namespace TmBase.Cipher
{
    /// <summary>
    /// Salted password hashing (PBKDF2 with SHA-1, 10000 rounds).
    /// </summary>
    public static class Hash
    {
        /// <summary>
        /// A new random 16-byte salt.
        /// </summary>
        public static byte[] Generate ()
        {
            var salt = new byte[16];
            using (var rng = RandomNumberGenerator.Create ())
            {
                rng.GetBytes (salt);
            }
            return salt;
        }

        /// <summary>
        /// The salt followed by the 32-byte hash of the password with that salt.
        /// </summary>
        public static byte[] Compute (string Password, byte[] Salt)
        {
            using (var kdf = new Rfc2898DeriveBytes (Password, Salt, 10000))
            {
                return Salt.Concat (kdf.GetBytes (32)).ToArray ();
            }
        }
    }
}
