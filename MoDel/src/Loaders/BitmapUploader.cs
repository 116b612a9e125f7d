/*
 * Uploads a document's encrypted pictures to a binary upload endpoint and reports progress while
 * doing so. The public entry point resolves the upload URL, asks the service which problem and
 * damage pictures are still unsubmitted, and gathers their stored metadata. The private overload
 * then walks each GUID list in turn and calls UploadPicture for each one. Each upload posts the
 * picture's stream with identifying headers and a CRC. The fields carry document, URL and counters
 * between these calls, so one instance handles one document run at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Security;
using MoDel.ApiClient;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Loaders
{
	public class BitmapUploader
	{
		private const int TIMEOUT = 90000;
		private const int TIMEOUT_RW = 300000;

		private readonly EncryptedBinaryStorage _encryptedBinaryStorage;

		private DocumentModel _document;
		private int _currentPictureNumber;
		private int _totalPicturesCount;
	    private string _binaryUploadUrl;
		
		public BitmapUploader()
		{
			_encryptedBinaryStorage = App.GetService<EncryptedBinaryStorage>();
		}

		/// <summary>
		/// Returns the number of GUIDs the service listed, not the number that uploaded, because
		/// UploadPicture logs failures instead of throwing.
		/// </summary>
		public async Task<int> UploadDocumentPictures(DocumentModel document, DataContext context)
		{
			_document = document;

            var currentRoutes = await XamarinBrokerServiceClient.GetCurrentRoutesAsync(App.GetXamarinBrokerServiceBehaviour());
            _binaryUploadUrl = currentRoutes.BinaryDataUploadUrl;
		    
			Guid[] pictureGuids = null;
			Guid[] damagePictureGuids = null;

			await ServiceHelper.Using<XamarinServiceClient>(async client =>
			{
				pictureGuids = await client.GetUnsubmittedBinariesAsync(DocumentBinaryType.ProblemPicture, _document.Guid, _document.SecurityKey);
				damagePictureGuids = await client.GetUnsubmittedBinariesAsync(DocumentBinaryType.DamagePicture, _document.Guid, _document.SecurityKey);
			});

			var metaData = new List<PictureMetaData>();
			if (pictureGuids != null && pictureGuids.Length > 0)
			{
				// Metadata is filtered by the document's user as well as by GUID; pictures with no
				// matching row still upload, just without CreatedAt or Coordinates headers.
				metaData.AddRange(context.PictureMetaData.Where(md => md.UserGuid == document.UserGuid && pictureGuids.Contains(md.PictureGuid)).ToList());
			}
			if (damagePictureGuids != null && damagePictureGuids.Length > 0)
			{
				metaData.AddRange(context.PictureMetaData.Where(md => md.UserGuid == document.UserGuid && damagePictureGuids.Contains(md.PictureGuid)).ToList());
			}

			// The total is fixed before any upload so progress reads as one sequence, e.g. 3
			// problem and 2 damage pictures give 1/5 through 5/5.
			_totalPicturesCount = (pictureGuids?.Length ?? 0) + (damagePictureGuids?.Length ?? 0);

			var picturesNumber = await UploadDocumentPictures(DocumentBinaryType.ProblemPicture, pictureGuids, metaData);
			var damagePicturesNumber = await UploadDocumentPictures(DocumentBinaryType.DamagePicture, damagePictureGuids, metaData);

			var totalPicturesNumber = picturesNumber + damagePicturesNumber;

			// The counters are cleared only after both lists finish, so a later run on this
			// instance starts again from zero.
			_currentPictureNumber = 0;
			_totalPicturesCount = 0;

			return totalPicturesNumber;
		}

		/// <summary>
		/// A null or empty GUID array contributes 0 and sends no progress message.
		/// </summary>
		async Task<int> UploadDocumentPictures(DocumentBinaryType binaryType, Guid[] pictureGuids, List<PictureMetaData> metaData)
		{
			var picturesNumber = pictureGuids?.Length ?? 0;
			if(picturesNumber > 0)
			{
				foreach (var pictureGuid in pictureGuids)
				{
					// The counter is shared across both calls, so damage pictures continue
					// numbering after the problem pictures.
					_currentPictureNumber++;
					ReportPicturesCountSent(_currentPictureNumber, _totalPicturesCount);

					var meta = metaData.Where(md => md.PictureGuid == pictureGuid).FirstOrDefault();

					// The document GUID is passed as the securityGuid argument, which becomes the
					// DocumentGuid header.
					await UploadPicture(pictureGuid, binaryType, _document.Guid, _document.SecurityKey, metaData: meta);
				}
			}

			return picturesNumber;
		}

		void ReportPicturesCountSent(int currentPictureNumber, int totalPicturesNumber)
		{
			MessagingCenterHelper.Send(App.BroadcastSource, "UploadingPicturesProgress", new UploadingPicturesEventArgs
			{
				DocumentId = _document.Id,
				CurrentPictureNumber = currentPictureNumber,
				TotalPicturesNumber = totalPicturesNumber,
			});
		}

        /// <summary>
        /// Can be called without UploadDocumentPictures; it then resolves the upload URL itself on
        /// first use and keeps it in the field.
        /// </summary>
        public async Task UploadPicture(Guid pictureGuid, DocumentBinaryType binaryType, Guid securityGuid, string securityKey,
            ProgressReporter progressReporter = null, PictureMetaData metaData = null)
        {
            // Every exception, including the IOException thrown for a non-OK reply, is logged and
            // swallowed, so callers cannot tell success from failure.
            try
            {
                if (_binaryUploadUrl == null)
                {
                    var currentRoutes = await XamarinBrokerServiceClient.GetCurrentRoutesAsync(App.GetXamarinBrokerServiceBehaviour());
                    _binaryUploadUrl = currentRoutes.BinaryDataUploadUrl;
                }

                var req = WebRequest.Create(_binaryUploadUrl) as HttpWebRequest;
                req.Method = "POST";
                req.Timeout = TIMEOUT;
                req.ReadWriteTimeout = TIMEOUT_RW;
                req.ContentType = "image/jpeg";
                req.KeepAlive = true;

                req.SendChunked = true;

                req.Headers.WritePdaInfo();
                req.Headers["DocumentGuid"] = securityGuid.ToString().ToLower();
                req.Headers["DocumentKey"] = securityKey;
                req.Headers["Type"] = binaryType.ToString();
                req.Headers["Guid"] = pictureGuid.ToString().ToLower();
                req.Headers["Encrypted"] = "true";
                req.Headers["FileExtension"] = ".jpg";
				
				if (metaData != null)
                {
                    req.Headers["CreatedAt"] = metaData.CreatedAt.ToString("yyyy-MM-dd'T'HH:mm:ssZ");
                    if (metaData.Position != null)
                        req.Headers["Coordinates"] = metaData.Position.Latitude.ToString().Replace(',', '.') + "," + metaData.Position.Longitude.ToString().Replace(',', '.');
                }

                using (var sourceStream = _encryptedBinaryStorage.Load((FileId)pictureGuid))
                {
                    var crc32 = new CRC32();
                    // Hashing reads the stream to its end, which is why it is rewound before the
                    // copy below; without the seek the body would be empty.
                    crc32.ComputeHash(sourceStream);
                    var crcStr = crc32.CrcValue.ToString();
					req.Headers["CRC"] = crcStr;

					// The length comes from the decrypted stream returned by Load, so it is the
					// size of the bytes actually copied.
					req.ContentLength = sourceStream.Length;
                    sourceStream.Seek(0, SeekOrigin.Begin);

                    using (var requestStream = req.GetRequestStream())
                    {
                        await sourceStream.CopyStreamAsync(requestStream, 16384, CancellationToken.None, progressReporter);
                    }
                }

                using (var response = req.GetResponse() as HttpWebResponse)
                {
                    using (var responseStream = response.GetResponseStream())
                    {
                        // A null response stream returns without any error or log entry.
                        if (responseStream != null)
                        {
                            var responseReader = new StreamReader(responseStream);
                            var responseStr = responseReader.ReadToEnd();

                            // Only the exact text OK counts as success; anything else, including
                            // OK with surrounding whitespace, raises an IOException that the catch
                            // below logs.
                            if (responseStr == "OK")
                            {
                                return;
                            }
                            else
                            {
                                throw new IOException($"Failed to upload picture with GUID={pictureGuid}, Response='{responseStr}'");
                            }
                        }
                    }
                }
            }
            catch (ProtocolException e)
            {
                await EventManager.LogException(e);
            }
            catch (IOException e)
            {
                await EventManager.LogException(e);
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
            }
        }
    }
}
