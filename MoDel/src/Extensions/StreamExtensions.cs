using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MoDel.Loaders;

namespace MoDel.Extensions
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Copies the source from its current position to the destination in chunks of bufferSize
        /// bytes. When a reporter is given and the source length is known, it is set to the
        /// percentage copied after each chunk.
        /// </summary>
        public static async Task CopyStreamAsync(this Stream source, Stream destination, int bufferSize,
            CancellationToken cancellationToken, ProgressReporter progressReporter = null)
        {
            var buffer = new byte[bufferSize];
            long total = source.CanSeek ? source.Length - source.Position : -1;
            long copied = 0;
            int read;
            while ((read = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
            {
                await destination.WriteAsync(buffer, 0, read, cancellationToken);
                copied += read;
                if (progressReporter != null && total > 0)
                {
                    progressReporter.SetProgress((int)(copied * 100 / total));
                }
            }
            await destination.FlushAsync(cancellationToken);
        }
    }
}
