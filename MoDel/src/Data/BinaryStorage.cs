/*
 * Stores whole files as byte arrays in the app's binaries folder, built on the stream-based file
 * store.
 */
using System.IO;
using System.Threading.Tasks;

namespace MoDel.Data
{
    public class BinarySaveResult
    {
        public long FileSize { get; set; }
        public uint CRC32 { get; set; }
    }

    public class BinaryStorage : BinaryStorageBase
    {
        public override string FolderPath => App.BinariesPath;

        /// <summary>
        /// Copies the whole file into memory, so the file stream is closed before the bytes are
        /// returned; a missing file throws from Load.
        /// </summary>
        public async Task<byte[]> LoadBytes(FileId id)
        {
            using (var ms = new MemoryStream())
            {
                using (var stream = Load(id))
                {
                    await stream.CopyToAsync(ms);
                }

                await ms.FlushAsync();

                return ms.ToArray();
            }
        }

        public async Task SaveBytes(FileId id, byte[] bytes)
        {
            using (var ms = new MemoryStream(bytes))
            {
                await Save(id, ms);
            }
        }
    }
}
