// Headless stand-in for the phone (MainActivity's part) on this machine: the IStorage that 004's
// StorageHelperAndroid provides. Free space is what the volume holding the app's data folder has left
// (the personal folder on the phone); used space adds up both databases and the files directly in the
// encrypted binaries folder. Both in megabytes, rounded to one decimal, in the current culture.
using System;
using System.IO;
using System.Threading.Tasks;
using MoDel.CrossPlatformServices;

namespace MoDel.Headless.CrossPlatformServices
{
    public class StorageHelper : IStorage
    {
        const float Megabyte = 1024.0f * 1024.0f;

        public Task<string> GetFreeSpace()
        {
            var drive = new DriveInfo(Path.GetFullPath(App.DataFolderPath ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            var freeSpace = Math.Round((decimal)(drive.AvailableFreeSpace / Megabyte), 1, MidpointRounding.AwayFromZero);
            return Task.FromResult(freeSpace.ToString());
        }

        public Task<string> GetUsedSpace()
        {
            long total = 0;
            total += Length(App.DbPath);
            total += Length(App.EventsDbPath);
            // Only the entries right inside the folder count, as on the phone.
            if (App.EncryptedBinariesPath != null && Directory.Exists(App.EncryptedBinariesPath))
                foreach (var entry in new DirectoryInfo(App.EncryptedBinariesPath).EnumerateFileSystemInfos())
                    if (entry is FileInfo file)
                        total += file.Length;

            var usedSpace = Math.Round((decimal)(total / Megabyte), 1, MidpointRounding.AwayFromZero);
            return Task.FromResult(usedSpace.ToString());
        }

        /// <summary>As java.io.File.length(): 0 for a file that is not there.</summary>
        static long Length(string path) => path != null && File.Exists(path) ? new FileInfo(path).Length : 0;
    }
}
