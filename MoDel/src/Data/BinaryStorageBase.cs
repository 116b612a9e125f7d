/*
 * Maps each file id to a path inside the folder a subclass supplies, then checks, deletes, opens
 * and writes files at that path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace MoDel.Data
{
    public abstract class BinaryStorageBase
    {

        public abstract string FolderPath { get; }

        public bool Exists(FileId id)
        {
            var filePath = GetFilePath(id);

            return File.Exists(filePath);
        }

        public void Delete(FileId id)
        {
            var filePath = GetFilePath(id);

            File.Delete(filePath);
        }

        public string GetFilePath(FileId id)
        {
            return Path.Combine(FolderPath, (string) id);
        }

        /// <summary>
        /// The caller owns the returned stream and must dispose it.
        /// </summary>
        public Stream Load(FileId id)
        {
            var filePath = GetFilePath(id);
            return File.OpenRead(filePath);
        }


        /// <summary>
        /// Overwrites any existing file and copies from the source stream's current position,
        /// holding the file unshared while writing.
        /// </summary>
        public async Task Save(FileId id, Stream srcStream)
        {
            var filePath = GetFilePath(id);
            using (var fileStream = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                await srcStream.CopyToAsync(fileStream);
            }
        }

    }

}
