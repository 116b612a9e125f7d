using System;
using System.Security.Cryptography;

namespace MoDel.Security
{
    /// <summary>
    /// The standard CRC-32 (IEEE 802.3: polynomial 0xEDB88320 reflected, initial value and final
    /// XOR 0xFFFFFFFF), so "123456789" gives 0xCBF43926. After ComputeHash the checksum is in
    /// CrcValue; Hash holds the same value as four big-endian bytes.
    /// </summary>
    public class CRC32 : HashAlgorithm
    {
        private const uint Polynomial = 0xEDB88320;
        private static readonly uint[] Table = CreateTable();

        private uint _crc;

        public CRC32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        public uint CrcValue { get; private set; }

        public override void Initialize()
        {
            _crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            var crc = _crc;
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                crc = (crc >> 8) ^ Table[(crc ^ array[i]) & 0xFF];
            }
            _crc = crc;
        }

        protected override byte[] HashFinal()
        {
            CrcValue = _crc ^ 0xFFFFFFFF;
            var bytes = BitConverter.GetBytes(CrcValue);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }

        private static uint[] CreateTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                var entry = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    entry = (entry & 1) != 0 ? (entry >> 1) ^ Polynomial : entry >> 1;
                }
                table[i] = entry;
            }
            return table;
        }
    }
}
