/*
 * Derives a 16-byte key from a password as the first half of the SHA-256 digest of its UTF-8
 * bytes, and tracks a local-time expiry set at construction and moved forward by RenewExpiration.
 */
using MoDel.Shared.Extensions;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace MoDel.Security
{
	public class PasswordHash
	{
		public byte[] Value { get; }

        public DateTime Expiration { get; private set; }


		public PasswordHash(string password)
		{
			var encoding = new UTF8Encoding();
			byte[] pwdBytes = encoding.GetBytes(password);
			var sha = new SHA256Managed();
            byte[] hash = sha.ComputeHash(pwdBytes);
            Value = hash.Take(16).ToArray();
            RenewExpiration();
        }

        public bool IsExpired => DateTime.Now >= Expiration;

        public void RenewExpiration()
        {
            Expiration = DateTime.Now.Add(App.PasswordExpirationTime);
        }

		/// <summary>
		/// Null or whitespace input returns false before hashing; otherwise the candidate is hashed
		/// the same way and its bytes compared.
		/// </summary>
		public bool IsPasswordValid(string password)
		{
			if (string.IsNullOrWhiteSpace(password))
			{
				return false;
			}

			var hashin = new PasswordHash(password);


            return Value.EqualsTo(hashin.Value);
		}
	}
}
