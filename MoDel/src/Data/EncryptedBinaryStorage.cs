/*
 * Stores binary files AES-encrypted under a caller-supplied key by wrapping the base class's
 * plain, id-based Load and Save. Saving buffers the whole source in memory, encrypts it and writes
 * it, and can also return a CRC32. Loading reads the stored bytes in full and decrypts them with
 * the same key.
 */
using System;

using System.IO;
using System.Threading.Tasks;

using MoDel.Security;

using P42.Utils.Environments;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using System.Security.Cryptography;

namespace MoDel.Data
{
    public class EncryptedBinaryStorage : BinaryStorageBase
    {
        public override string FolderPath => App.EncryptedBinariesPath;

        public async Task<Stream> Load(FileId id, byte[] key)
        {
            var bytes = await LoadBytes(id, key);
            // The stream starts at position zero over the decrypted bytes, and the caller must
            // dispose it.
            var ms = new MemoryStream(bytes);
            return ms;
        }

        public async Task<byte[]> LoadBytes(FileId id, byte[] key)
        {
            using (var ms = new MemoryStream())
            using (var stream = Load(id))
            {
                await stream.CopyToAsync(ms);
                await ms.FlushAsync();
                // ToArray copies the whole buffer whatever the stream's position is, so the full
                // ciphertext is decrypted in one call.
                var decryptedBytes = AES.Decrypt(ms.ToArray(), key);
                return decryptedBytes;
            }
        }
        

        public async Task<BinarySaveResult> Save(FileId id, Stream srcStream, byte[] key, bool calculateCrc32)
        {
            using (var ms = new MemoryStream())
            {
                await srcStream.CopyToAsync(ms);
                await ms.FlushAsync();
                var result = await SaveBytes(id, ms.ToArray(), key, calculateCrc32);
                return result;

            }
        }

        public async Task<BinarySaveResult> SaveBytes(FileId id, byte[] bytes, byte[] key, bool calculateCrc32)
        {
            var encryptedBytes = AES.Encrypt(bytes, key);
            using (var ms = new MemoryStream(encryptedBytes))
            {
                await Save(id, ms);
                // FileSize and the CRC32 describe the plaintext, not the encrypted bytes written
                // to storage.
                var result = new BinarySaveResult() { FileSize = bytes.Length };
                if (calculateCrc32)
                {
                    var crc32 = new CRC32();
                    crc32.ComputeHash(bytes);
                    result.CRC32 = crc32.CrcValue;
                }
                return result;
            }
        }

    }
}
