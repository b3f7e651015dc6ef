/*
 * Makes and checks salted PBKDF2-SHA256 password hashes: Of draws a fresh random 16-byte salt for
 * the private overload, and Matches rebuilds the hash with the salt read from the stored value and
 * compares the whole strings.
 */
using System;
using System.Security.Cryptography;

namespace myMovieStore.Models
{
    // Sign-up passwords are stored as "salt:hash", a salted PBKDF2 hash in Base64, never as typed.
    public static class PasswordHash
    {
        public static string Of(string password)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create()) random.GetBytes(salt);
            return Of(password, salt);
        }

        public static bool Matches(string stored, string password)
        {
            string[] parts = (stored ?? "").Split(':');
            // A null value, or one without exactly one colon, gives false; a first part that is
            // not Base64 throws FormatException.
            return parts.Length == 2 && Of(password, Convert.FromBase64String(parts[0])) == stored;
        }

        static string Of(string password, byte[] salt)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password ?? "", salt, 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
        }
    }
}
