/*
 * Reports storage figures as strings in megabytes, rounded to one decimal place.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using MoDel.CrossPlatformServices;

namespace MoDel.Droid.Helpers
{
    class StorageHelperAndroid : IStorage
    {
        public Task<string> GetFreeSpace()
        {
            // Measures free space on the file system that holds the app's personal folder.
            var statFs = new StatFs(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));

            var megabyte = 1024.0f * 1024.0f;
            // Available blocks times block size gives free bytes, divided by 1,048,576. For
            // example, 1,572,864 bytes gives 1.5.
            var freeSpace = Math.Round((decimal)((statFs.AvailableBlocksLong * statFs.BlockSizeLong) / megabyte), 1, MidpointRounding.AwayFromZero);

            // ToString uses the current culture, so the decimal separator may be a comma.
            return Task.FromResult(freeSpace.ToString());
        }

        public Task<string> GetUsedSpace()
        {
            long total = 0;

            // Used space is the size of the two database files plus the size of each entry in the
            // encrypted binaries folder; Java's Length returns 0 for a file that does not exist.
            var dbFile = new Java.IO.File(App.DbPath);
            var eventsDbFile = new Java.IO.File(App.EventsDbPath);
            var binariesPath = new Java.IO.File(App.EncryptedBinariesPath);

            total += dbFile.Length();
            total += eventsDbFile.Length();

            foreach (var file in binariesPath.ListFiles())
                total += file.Length();

            var megabyte = 1024.0f * 1024.0f;
            // Same megabyte conversion and one-decimal rounding as the free-space figure, so the
            // two values can be compared.
            var usedSpace = Math.Round((decimal)(total / megabyte), 1, MidpointRounding.AwayFromZero);

            return Task.FromResult(usedSpace.ToString());
        }
    }
}
