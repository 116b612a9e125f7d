/*
 * Converts byte arrays to uppercase hexadecimal strings and back, using a 256-entry table built
 * once so each byte maps straight to its two characters.
 */
using System;

namespace MoDel.Security
{
	public class HexConverter
	{
		private static readonly uint[] _lookup32 = CreateLookup32();

		private static uint[] CreateLookup32()
		{
			var result = new uint[256];
			for (int i = 0; i < 256; i++)
			{
				string s = i.ToString("X2");
				// Packs both characters into one uint, the first in the low 16 bits: 0xAB gives
				// 'A' (0x41) + ('B' (0x42) << 16) = 0x00420041.
				result[i] = ((uint)s[0]) + ((uint)s[1] << 16);
			}
			return result;
		}

		public static string ToHex(byte[] bytes)
		{
			var lookup32 = _lookup32;
			var result = new char[bytes.Length * 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				var val = lookup32[bytes[i]];
				result[2 * i] = (char)val;
				result[2 * i + 1] = (char)(val >> 16);
			}
			return new string(result);
		}

		/// <summary>
		/// Reads character pairs in either case, so "1F" becomes 31; an odd trailing character is
		/// ignored, and non-hex characters throw FormatException.
		/// </summary>
		public static byte[] ToBytes(string hexString)
		{
			var bytesToReturnLength = hexString.Length / 2;
			var bytesToReturn = new byte[bytesToReturnLength];
			var charsToConvert = new char[2];
			for (var x = 0; x < bytesToReturnLength; x++)
			{
				hexString.CopyTo(x * 2, charsToConvert, 0, 2);
				bytesToReturn[x] = Convert.ToByte(new string(charsToConvert), 16);
			}
			return bytesToReturn;
		}
	}
}
