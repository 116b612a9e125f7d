using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using MoDel.Data;
using MoDel.DataLayer.Entities;
using MoDel.Models;
using MoDel.Security;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace MoDel.Helpers
{
    /// <summary>
    /// Takes photos with the camera or picks them from the gallery and keeps them the way the
    /// documents refer to them: encrypted in EncryptedBinaryStorage under a new Guid (the file
    /// name), with a PictureMetaData row (time and place of capture) for the upload, and the plain
    /// camera file deleted. Vehicle photos are encrypted with the vehicle's key, form-control
    /// photos with the signed-in user's security hash. A cancelled capture gives null.
    /// </summary>
    public class PhotoHelper
    {
        private const int POSITION_TIMEOUT_SECONDS = 5;

        private readonly EntityCache _entityCache;
        private readonly EncryptedBinaryStorage _encryptedBinaryStorage;

        public PhotoHelper(EntityCache entityCache, EncryptedBinaryStorage encryptedBinaryStorage)
        {
            _entityCache = entityCache;
            _encryptedBinaryStorage = encryptedBinaryStorage;
        }

        /// <summary>
        /// A camera photo for a document of the vehicle.
        /// </summary>
        public async Task<PictureRecord> TakePhoto(long vehicleId)
        {
            var file = await CaptureFromCamera(new StoreCameraMediaOptions { PhotoSize = PhotoSize.Medium, SaveToAlbum = false });
            return await StorePhoto(file, _entityCache.GetVehiclePasswordHash(vehicleId));
        }

        /// <summary>
        /// A gallery photo for a document of the vehicle.
        /// </summary>
        public async Task<PictureRecord> PickPhoto(long vehicleId)
        {
            await CrossMedia.Current.Initialize();
            if (!CrossMedia.Current.IsPickPhotoSupported)
                return null;

            var file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions { PhotoSize = PhotoSize.Medium });
            return await StorePhoto(file, _entityCache.GetVehiclePasswordHash(vehicleId));
        }

        /// <summary>
        /// A camera photo that stays a plain file (the driver's profile photo, which the upload
        /// encrypts itself), also kept in the device's album when saveToAlbum is set; gives its
        /// path, or null when no photo was taken.
        /// </summary>
        public async Task<string> TakePhoto(bool saveToAlbum)
        {
            var options = new StoreCameraMediaOptions { PhotoSize = PhotoSize.Medium, SaveToAlbum = saveToAlbum };

            using (var file = await CaptureFromCamera(options))
            {
                return file?.Path;
            }
        }

        /// <summary>
        /// A camera photo of a damage: added to the damage's pictures (and its picture count) under
        /// the damage's id. With updatePreview the damage also shows its first photo as preview.
        /// </summary>
        public async Task<PictureRecord> AddDamagePhoto(DamageRecord damageRecord, long vehicleId, bool updatePreview = false)
        {
            var picture = await TakePhoto(vehicleId);
            if (picture == null)
                return null;

            picture.DamageId = damageRecord.DamageId;
            if (damageRecord.Pictures == null)
                damageRecord.Pictures = new List<PictureRecord>();
            damageRecord.Pictures.Add(picture);
            damageRecord.PicturesNumber = damageRecord.Pictures.Count;

            if (updatePreview)
            {
                var first = damageRecord.Pictures[0];
                damageRecord.PreviewFilePath = first.FileName;
                damageRecord.PreviewImageSource = first.ImageSource;
                damageRecord.HasPhoto = true;
            }

            return picture;
        }

        /// <summary>
        /// A camera photo for a camera-response control; the control's title becomes the picture's
        /// comment. Encrypted with the user's security hash, the key the photo is shown with.
        /// </summary>
        public async Task<PictureRecord> AddFormControlPhoto(string title)
        {
            var file = await CaptureFromCamera(new StoreCameraMediaOptions { PhotoSize = PhotoSize.Medium, SaveToAlbum = false });
            var picture = await StorePhoto(file, EntityEncryption.GetUserSecurityHash());
            if (picture != null)
                picture.Comment = title;
            return picture;
        }

        /// <summary>
        /// Gives each picture of the damage an image source and makes the first one the damage's
        /// preview; a damage without pictures gets no preview.
        /// </summary>
        public void CreateImageSources(DamageRecord damageRecord, long vehicleId)
        {
            if (damageRecord.Pictures != null)
                CreateImageSources(damageRecord.Pictures, vehicleId);

            if (damageRecord.Pictures != null && damageRecord.Pictures.Count > 0)
            {
                damageRecord.PreviewFilePath = damageRecord.Pictures[0].FileName;
                damageRecord.PreviewImageSource = damageRecord.Pictures[0].ImageSource;
                damageRecord.HasPhoto = true;
            }
            else
            {
                damageRecord.PreviewFilePath = null;
                damageRecord.PreviewImageSource = null;
                damageRecord.HasPhoto = false;
            }
        }

        /// <summary>
        /// Gives each picture an image source that decrypts the stored file with the vehicle's key
        /// when the image is loaded.
        /// </summary>
        public void CreateImageSources(IEnumerable<PictureRecord> pictures, long vehicleId)
        {
            var key = _entityCache.GetVehiclePasswordHash(vehicleId);
            foreach (var picture in pictures)
            {
                picture.ImageSource = CreateImageSource(picture.Guid, key);
            }
        }

        /// <summary>
        /// Gives each repeater entry with a photo an image source for it.
        /// </summary>
        public void CreateImageSources(IEnumerable<RepeaterControlsContext> repeaterControls, long vehicleId)
        {
            var key = _entityCache.GetVehiclePasswordHash(vehicleId);
            foreach (var repeaterControl in repeaterControls)
            {
                if (repeaterControl.DamagePhotoGuid != Guid.Empty)
                    repeaterControl.ImageSource = CreateImageSource(repeaterControl.DamagePhotoGuid, key);
            }
        }

        private ImageSource CreateImageSource(Guid pictureGuid, byte[] key)
        {
            var fileId = new FileId(pictureGuid);
            return ImageSource.FromStream(async cancellationToken => await _encryptedBinaryStorage.Load(fileId, key));
        }

        private static async Task<MediaFile> CaptureFromCamera(StoreCameraMediaOptions options)
        {
            await CrossMedia.Current.Initialize();
            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                return null;

            return await CrossMedia.Current.TakePhotoAsync(options);
        }

        /// <summary>
        /// Encrypts the photo into storage under a new Guid, records when and where it was taken,
        /// deletes the plain file and describes the stored picture.
        /// </summary>
        private async Task<PictureRecord> StorePhoto(MediaFile file, byte[] key)
        {
            if (file == null)
                return null;

            using (file)
            {
                byte[] bytes;
                using (var stream = file.GetStream())
                using (var ms = new MemoryStream())
                {
                    await stream.CopyToAsync(ms);
                    bytes = ms.ToArray();
                }

                var pictureGuid = Guid.NewGuid();
                var createdAt = App.GetCurrentTime();
                var saveResult = await _encryptedBinaryStorage.SaveBytes(pictureGuid, bytes, key, true);

                var position = await LocationHelper.GetCurrentPosition(POSITION_TIMEOUT_SECONDS);
                var metaData = new PictureMetaData
                {
                    PictureGuid = pictureGuid,
                    CreatedAt = createdAt,
                    Position = position == null ? null : new EncryptedLocationData { Latitude = position.Latitude, Longitude = position.Longitude },
                    UserGuid = App.CurrentIdentity.Guid
                };
                _entityCache.Context.Add(metaData);
                await _entityCache.Context.SaveChangesAsync();

                await FilesHelper.TryDeleteFile(file.Path);

                return new PictureRecord
                {
                    Guid = pictureGuid,
                    FileName = FileId.GuidToString(pictureGuid),
                    CaptureDate = createdAt,
                    FileSize = saveResult.FileSize,
                    CRC = saveResult.CRC32,
                    ImageSource = CreateImageSource(pictureGuid, key)
                };
            }
        }
    }
}
