using System;
using System.Security.Cryptography;

namespace MoDel.Security
{
	public class AES
	{
		private const int IV_LENGTH = 16;

		/// <summary>
		/// Expects the layout Encrypt produces: a 16-byte IV followed by the ciphertext. Input
		/// shorter than 16 bytes gives a negative array size and throws.
		/// </summary>
		public static byte[] Decrypt(byte[] encryptedDataWithIV, byte[] key)
		{
			byte[] ivBytes = new byte[IV_LENGTH];
			
			byte[] encryptedData = new byte[encryptedDataWithIV.Length - IV_LENGTH];
			
			Array.Copy(encryptedDataWithIV, 0, ivBytes, 0, IV_LENGTH);
			// Get the rest of the data.
			Array.Copy(encryptedDataWithIV, IV_LENGTH, encryptedData, 0, encryptedData.Length);

			byte[] clearData;
			using (AesManaged aes = new AesManaged())
			{
				// These settings must match Encrypt exactly, or decryption throws or yields wrong
				// bytes.
				aes.BlockSize = 128;
				aes.KeySize = 128;
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.PKCS7;

				aes.Key = key;
				aes.IV = ivBytes;

				// Throws CryptographicException if the ciphertext is not a whole number of 16-byte
				// blocks or its padding is invalid.
				using (var decryptor = aes.CreateDecryptor(aes.Key, aes.IV))
				{
					// TransformFinalBlock is a special function for transforming the last block or a partial block in the stream.
					// It returns a new array containing the remaining transformed bytes. A special Function for the last Block.
					clearData = decryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
				}
			}
			return clearData;
		}

		public static byte[] Encrypt(byte[] clearData, byte[] key)
		{
			byte[] ivBytes = new byte[IV_LENGTH];
			
			using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
			{
				rng.GetNonZeroBytes(ivBytes);
			}
			
			byte[] encryptedData;
			using (AesManaged aes = new AesManaged())
			{
				aes.BlockSize = 128;
				aes.KeySize = 128;
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.PKCS7;

				aes.Key = key;
				aes.IV = ivBytes;

				using (var encryptor = aes.CreateEncryptor(aes.Key, aes.IV))
				{
					// CreateEncryptor is a Function that has 2 overloads
					// 1 parameter for using a fresh generated key array
					// 2 parameters the 1st is the key array and the 2nd is the IVarray
					// TransformFinalBlock is a special function for transforming the last block or a partial block in the stream.
					// It returns a new array containing the remaining transformed bytes. A special Function for the last Block.
					encryptedData = encryptor.TransformFinalBlock(clearData, 0, clearData.Length);
				}
			}

			// PKCS7 always adds padding, so 20 bytes of clear data give 32 bytes of ciphertext, 48
			// in all.
			byte[] encryptedDataWithIV = new byte[encryptedData.Length + IV_LENGTH];
			
			Array.Copy(ivBytes, 0, encryptedDataWithIV, 0, IV_LENGTH);
			// Start copying at the first byte of the encrypted data.
			Array.Copy(encryptedData, 0, encryptedDataWithIV, IV_LENGTH, encryptedData.Length);

			return encryptedDataWithIV;
		}
	}
}
