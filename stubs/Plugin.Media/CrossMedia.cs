// Stand-in for Plugin.Media, written for this machine (the package is not served here).
// The camera and the gallery are the host's: it says which picture file the next camera or
// gallery request returns (SetNextPhoto), or that the user cancels it. Each request hands back a
// copy of that file, as the camera would hand back a new file, so the app may delete it.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation
    {
        private string _nextPhoto;

        public bool IsCameraAvailable { get; set; } = true;
        public bool IsTakePhotoSupported { get; set; } = true;
        public bool IsPickPhotoSupported { get; set; } = true;

        /// <summary>Raised with "camera" or "gallery" when the app asks for a picture.</summary>
        public event Action<string> PhotoRequested;

        /// <summary>The file the next request returns; null makes it a cancelled request.</summary>
        public void SetNextPhoto(string path) => _nextPhoto = path;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult(Take("camera"));

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult(Take("gallery"));

        private MediaFile Take(string source)
        {
            PhotoRequested?.Invoke(source);
            var path = _nextPhoto;
            _nextPhoto = null;
            if (path == null)
                return null;
            var copy = Path.Combine(Path.GetTempPath(), $"IMG_{Guid.NewGuid():N}{Path.GetExtension(path)}");
            File.Copy(path, copy);
            return new MediaFile(copy);
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize
    {
        Small,
        Medium,
        Large,
        Full
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
    }

    public class StoreCameraMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public bool SaveToAlbum { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose()
        {
        }
    }
}
