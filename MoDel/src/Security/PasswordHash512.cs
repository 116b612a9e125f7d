/*
 * Hashes a password's UTF-8 bytes with SHA-512 and keeps the 64-byte digest as a 128-character
 * uppercase hex string.
 */
using System.Security.Cryptography;
using System.Text;

namespace MoDel.Security
{
    public class PasswordHash512
    {
        public string Value { get; }


        public PasswordHash512(string password)
        {
            var encoding = new UTF8Encoding();
            byte[] pwdBytes = encoding.GetBytes(password);
            var sha = new SHA512Managed();
            byte[] hash = sha.ComputeHash(pwdBytes);
            Value = HexConverter.ToHex(hash);
        }
    }
}
