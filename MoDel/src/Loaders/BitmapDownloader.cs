/*
 * Fetches image and other binary blobs from the image server and stores them locally, skipping any
 * id already present in the target store. Each public download method builds a URL from the broker
 * service's current routes and then calls the general DownloadPicture. DownloadPicture issues a
 * GET and hands the response stream to a save callback chosen by the caller. Bitmaps and flat-car
 * binaries go to plain BinaryStorage, while encrypted bitmaps go to EncryptedBinaryStorage with a
 * per-vehicle password hash. Embedded flat-car resources are copied into plain storage under the
 * URL-encoded MD5 hex of their content, the same key form DownloadFlatCarBinary uses.
 */
using MoDel.Data;
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using www.ralrador.com.MoDel.Entities;
using MoDel.Extensions;
using MoDel.ApiClient;
using System.Web;
using System.Security.Cryptography;

namespace MoDel.Loaders
{
    public class BitmapDownloader
    {
        /// <summary>
        /// Applied to HttpWebRequest.Timeout, in milliseconds.
        /// </summary>
        private const int TIMEOUT = 180000;// 3 min = 3*60*1000
        /// <summary>
        /// Applied to ReadWriteTimeout; 420000 ms is seven minutes, longer than the connect
        /// timeout.
        /// </summary>
        private const int TIMEOUT_RW = 420000;
        /// <summary>
        /// Only manifest resource names starting with this prefix, compared case-insensitively, are
        /// copied as flat-car binaries.
        /// </summary>
        private const string EmbeddedFlatCarResourcesPrefix = "MoDel.Images.FlatCars.";

        private readonly EntityCache _entityCache;
        private readonly BinaryStorage _binaryStorage;
        private readonly EncryptedBinaryStorage _encryptedBinaryStorage;

        public BitmapDownloader(BinaryStorage binaryStorage, EncryptedBinaryStorage encryptedBinaryStorage, EntityCache entityCache)
        {
            _binaryStorage = binaryStorage;
            _encryptedBinaryStorage = encryptedBinaryStorage;
            _entityCache = entityCache;
        }

        /// <summary>
        /// The existence check uses the guid string exactly as given, so it must match the form
        /// used when the bitmap was saved, or it is fetched again.
        /// </summary>
        public async Task DownloadBitmap(string bitmapGuid, string key)
        {
            var exists = _binaryStorage.Exists(bitmapGuid);
            if (exists) { return; }

            string imageUrl = await GetImageDownloadUrl(bitmapGuid, key);
            
            await DownloadPicture(bitmapGuid, imageUrl);
        }

        public async Task DownloadFlatCarBinary(string hash, bool isMask, string key, bool hiRes = false)
        {
            // The storage key is the URL-encoded hash, while the request URL built below carries
            // the hash unencoded.
            var encodedHash = HttpUtility.UrlEncode(hash, Encoding.UTF8);
            var exists = _binaryStorage.Exists(encodedHash);
            if (exists) { return; }

            string imageUrl = await GetFlatCarBinaryDownloadUrl(hash, isMask, key, hiRes);
            await DownloadPicture(encodedHash, imageUrl);
        }

        /// <summary>
        /// Resources are keyed by the hash of their content rather than by resource name, so an
        /// embedded file and a downloaded one with the same key are treated as the same binary.
        /// </summary>
        public async Task CopyEmbeddedFlatCarBinaries()
        {
            var assembly = GetType().GetTypeInfo().Assembly;
            var names = assembly.GetManifestResourceNames();
            foreach (var name in names)
            {
                if (!name.StartsWith(EmbeddedFlatCarResourcesPrefix, StringComparison.OrdinalIgnoreCase)) { continue; }
                using (var stream = assembly.GetManifestResourceStream(name))
                {
                    // GetManifestResourceStream returns null for a name it cannot open; such
                    // entries are skipped.
                    if (stream == null)
                        continue;
                    using (var ms = new MemoryStream())
                    {
                        await stream.CopyToAsync(ms);
                        ms.Flush();
                        // CopyToAsync leaves the position at the end, so the stream is rewound
                        // before hashing.
                        ms.Seek(0, SeekOrigin.Begin);
                        byte[] hashBytes;
                        using (var md5 = MD5.Create())
                            hashBytes = md5.ComputeHash(ms);

                        var sb = new StringBuilder();
                        // "x2" writes each byte as two lowercase hex digits, giving a 32-character
                        // string for the 16-byte MD5.
                        for (var i = 0; i < hashBytes.Length; i++)
                            sb.Append(hashBytes[i].ToString("x2"));
                        var hash = sb.ToString();
                        // Hex digits pass through UrlEncode unchanged, so this keeps the key in
                        // the same form DownloadFlatCarBinary stores under.
                        var encodedHash = HttpUtility.UrlEncode(hash, Encoding.UTF8);
                        if (_binaryStorage.Exists(encodedHash))
                            continue;

                        // ComputeHash read the stream to its end, so it must be rewound again or
                        // an empty stream would be saved.
                        ms.Seek(0, SeekOrigin.Begin);
                        await _binaryStorage.Save(encodedHash, ms);
                    }
                }
            }
        }

        public async Task DownloadEncryptedBitmap(Guid bitmapGuid, string key, long vehicleId)
        {
            // The lowercase guid string is both the encrypted-store key and the guid sent to the
            // server.
            var bitmapGuidStr = bitmapGuid.ToString().ToLower();
            var exists = _encryptedBinaryStorage.Exists(bitmapGuidStr);
            if (exists) { return; }

            string imageUrl = await GetImageDownloadUrl(bitmapGuidStr, key);

            var passKey = _entityCache.GetVehiclePasswordHash(vehicleId);

            await DownloadAndEncryptPicture(bitmapGuidStr, imageUrl, passKey);
        }

        /// <summary>
        /// Current routes are requested on every call, so each download makes a broker call first;
        /// only the key is URL-encoded, and the guid is inserted as given.
        /// </summary>
        private async Task<string> GetImageDownloadUrl(string guid, string key)
        {
            var encodedKey = HttpUtility.UrlEncode(key, Encoding.UTF8);
            var currentRoutes = await XamarinBrokerServiceClient.GetCurrentRoutesAsync(App.GetXamarinBrokerServiceBehaviour());
            return currentRoutes.ImageDownloadURL + $"/BinaryDownload?guid={guid}&key={encodedKey}";
        }

        private async Task<string> GetFlatCarBinaryDownloadUrl(string hash, bool isMask, string key, bool hiRes)
        {
            var encodedKey = HttpUtility.UrlEncode(key, Encoding.UTF8);
            var currentRoutes = await XamarinBrokerServiceClient.GetCurrentRoutesAsync(App.GetXamarinBrokerServiceBehaviour());
            // bool.ToString yields "True" or "False" in the query string.
            return currentRoutes.ImageDownloadURL + $"/GetFlatCarBinary?hash={hash}&isMask={isMask.ToString()}&key={encodedKey}&hiRes={hiRes.ToString()}";
        }

        private async Task DownloadPicture(string pictureId, string url)
        {
            await DownloadPicture(pictureId, url, null, null, null, (id, responseStream) => _binaryStorage.Save(id, responseStream));
        }

        private async Task DownloadAndEncryptPicture(string pictureId, string url, byte[] passKey)
        {
            await DownloadPicture(pictureId, url, null, null, null, (id, responseStream) => _encryptedBinaryStorage.Save(id, responseStream, passKey, false));
        }

        /// <summary>
        /// When url is blank, a URL is built from securityGuid, which must then have a value or
        /// .Value throws InvalidOperationException. GetResponse is synchronous, so the request runs
        /// on the calling thread. A text/plain response is read as a server error message and
        /// thrown as an exception; any other response body is passed to saveTask. If the response
        /// stream is null, nothing is saved and no error is raised.
        /// </summary>
        public async Task DownloadPicture(string pictureId, string url, Guid? securityGuid, string securityKey, DocumentBinaryType? binaryType, Func<string, Stream, Task> saveTask)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                url = await GetImageDownloadUrl(securityGuid.Value.ToString(), securityKey);
            }
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.Timeout = TIMEOUT;
            req.ReadWriteTimeout = TIMEOUT_RW;
            req.ContentType = "image/jpeg";
            req.KeepAlive = true;
            // The Type and Guid headers are sent only for Picture binaries, with the id
            // lowercased.
            if (binaryType.HasValue && binaryType.Value == DocumentBinaryType.Picture)
            {
                req.Headers["Type"] = binaryType.ToString();
                req.Headers["Guid"] = pictureId.ToString().ToLower();
            }
            req.Headers.WritePdaInfo();

            using (var response = (HttpWebResponse)req.GetResponse())
            {
                using (var responseStream = response.GetResponseStream())
                {
                    if (responseStream != null)
                    {
                        if (response.ContentType == "text/plain")
                        {
                            var responseReader = new StreamReader(responseStream);
                            var responseStr = responseReader.ReadToEnd();
                            throw new Exception($"Failed to download picture from URL='{url}', Error='{responseStr}'");
                        }

                        // The callback reads the live response stream, which is disposed only
                        // after the callback's task has completed.
                        await saveTask(pictureId, responseStream);
                    }
                }
            }
        }
    }
}
