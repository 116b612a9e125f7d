/*
 * Turns vehicles, documents, geolocation records and mobile users into ciphertext and back. The
 * symmetric paths serialize an entity to JSON with type names and encode it as UTF-8. They then
 * run it through AES with one of three keys: a PasswordHash, the signed-in user's SecHash bytes,
 * or a fixed key. The decrypt paths reverse those steps with the same key. The geolocation paths
 * instead encrypt the JSON with an RSA public key and have no decrypt counterpart here. The
 * Vehicle and Document methods work on an AutoMapper copy and rely on the AutoMapper maps being
 * configured beforehand.
 */
using AutoMapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using MoDel.Server.Entities.MobileMembership;
using System.Text;
using WebModels = www.ralrador.com.MoDel.Entities;
using Document = MoDel.DataLayer.Entities.DocumentModel;
using EncryptedDocument = MoDel.DataLayer.Entities.EncryptedDocument;
using EncryptedVehicle = MoDel.DataLayer.Entities.EncryptedVehicle;
using Vehicle = www.ralrador.com.MoDel.Entities.Vehicle2;
using TrackingActivity = MoDel.DataLayer.Entities.Geolocation.TrackingActivity;
using EncryptedTrackingActivity = MoDel.DataLayer.Entities.EncryptedTrackingActivity;
using LocationData = MoDel.DataLayer.Entities.Geolocation.LocationData;
using EncryptedLocationData = MoDel.DataLayer.Entities.EncryptedLocationData;
using System.Security.Cryptography;

namespace MoDel.Security
{
    public class EntityEncryption
	{
		#region Membership/User Encryption

		/// <summary>
		/// Fixed key used by EncryptWithDefaultKey and DecryptWithDefaultKey; changing it makes
		/// previously stored pin ciphertexts unreadable.
		/// </summary>
		private static readonly byte[] DEFAULT_RAW_KEY = new byte[]
		{
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		/// <summary>
		/// Returns an encrypted copy of the vehicle; pinCode also serves as the key source when
		/// there is no signed-in user owning the vehicle.
		/// </summary>
		public static Vehicle Encrypt(Vehicle vehicle, string pinCode)
		{
			// The pin is kept only as ciphertext of its 128-character SHA-512 hex digest, and
			// PinCode is cleared on the caller's vehicle itself, before the copy is made.
			if (pinCode != null)
			{
                string hashPin = new PasswordHash512(pinCode).Value;
                string encryptedPinCode = EncryptWithDefaultKey(hashPin);
                vehicle.EncryptedPinCode = encryptedPinCode;
				vehicle.PinCode = null;
			}

			// The copy is taken after the pin handling so it carries EncryptedPinCode and no
			// PinCode; a vehicle already marked encrypted is returned as this copy with no further
			// work.
			var encVehicle = Mapper.Map<Vehicle>(vehicle);

			if (vehicle.IsEncrypted) return encVehicle;

			byte[] passwordHash;
			// A signed-in identity plus a vehicle bound to a user gives the UTF-8 bytes of
			// SecHash; otherwise the 16-byte PasswordHash of pinCode is used, so pinCode must be
			// non-null here because hashing reads its UTF-8 bytes.
			if (App.CurrentIdentity.IsAuthenticated && vehicle.UserGuid.HasValue)
			{
				passwordHash = GetUserSecurityHash();
			}
			else
			{
				passwordHash = new PasswordHash(pinCode).Value;
			}

			// Only the members covered by the EncryptedVehicle map go into the ciphertext.
			var v = Mapper.Map<EncryptedVehicle>(vehicle);
			var encryptedEntity = EncryptEntity(v, passwordHash);
			var encryptedVehicle = new EncryptedVehicle();
			// Mapping a newly created EncryptedVehicle onto the copy gives those members that
			// blank object's values in place of the plaintext.
			Mapper.Map(encryptedVehicle, encVehicle);

            encVehicle.EncryptedData = encryptedEntity;
            encVehicle.EncryptionVersion = 0;
			return encVehicle;
		}

		/// <summary>
		/// passwordHash must be the same bytes Encrypt used (SecHash bytes or PasswordHash of the
		/// pin); a vehicle not marked encrypted comes back as a plain copy.
		/// </summary>
		public static Vehicle Decrypt(Vehicle vehicle, byte[] passwordHash)
		{
			var decVehicle = Mapper.Map<Vehicle>(vehicle);

			if (!vehicle.IsEncrypted)
			{
				return decVehicle;
			}

			var decryptedVehicle = DecryptEntity<EncryptedVehicle>(vehicle.EncryptedData, passwordHash);
			// Decrypted members overwrite the copy, and the ciphertext is then dropped from the
			// result.
			Mapper.Map(decryptedVehicle, decVehicle);

            decVehicle.EncryptedData = null;
			return decVehicle;
		}

		/// <summary>
		/// The key is the raw UTF-8 bytes of the identity's SecHash string, so its length follows
		/// that string's length.
		/// </summary>
		public static byte[] GetUserSecurityHash()
		{
			var encoding = new UTF8Encoding();
			return encoding.GetBytes(App.CurrentIdentity.SecHash);
		}

        /// <summary>
        /// Returns the SHA-512 hex digest that Encrypt stored, not the pin itself; a candidate pin
        /// must go through PasswordHash512 before comparing.
        /// </summary>
        public static string DecryptPinCode(string encryptedPinCode)
        {
            return DecryptWithDefaultKey(encryptedPinCode);
        }

		#endregion

		/// <summary>
		/// DataSet is encrypted into EncryptedDataSet on the caller's document before copying, even
		/// when the document is already marked encrypted; the remaining steps match the Vehicle
		/// overload.
		/// </summary>
		public static Document Encrypt(Document document, byte[] passwordHash)
		{
			var encryptedEntityDataSet = EncryptEntity(document.DataSet, passwordHash);
			document.EncryptedDataSet = encryptedEntityDataSet;

			var encDoc = Mapper.Map<Document>(document);

			if (document.IsEncrypted) return encDoc;

			var doc = Mapper.Map<EncryptedDocument>(document);
			var encryptedEntity = EncryptEntity(doc, passwordHash);
			var encryptedDoc = new EncryptedDocument();
			Mapper.Map(encryptedDoc, encDoc);

            encDoc.EncryptedData = encryptedEntity;
            encDoc.EncryptionVersion = 0;
			return encDoc;
		}

		/// <summary>
		/// The data set is always decrypted from EncryptedDataSet, even when IsEncrypted is false,
		/// so that property must hold ciphertext made with this key; the other members are
		/// decrypted only for encrypted documents.
		/// </summary>
		public static Document Decrypt(Document document, byte[] passwordHash)
		{
			var decDoc = Mapper.Map<Document>(document);

			var decryptedEntityDataSet = DecryptEntity<Dictionary<string, WebModels.FieldValueBase2>>(document.EncryptedDataSet, passwordHash);
			decDoc.DataSet = decryptedEntityDataSet;

			if (!decDoc.IsEncrypted)
			{
				return decDoc;
			}

			var decryptedDoc = DecryptEntity<EncryptedDocument>(decDoc.EncryptedData, passwordHash);
			Mapper.Map(decryptedDoc, decDoc);

			decDoc.EncryptedData = null;
			return decDoc;
		}

        /// <summary>
        /// TypeNameHandling.Auto writes $type where the runtime type differs from the declared one,
        /// which lets subclasses such as the FieldValueBase2 values in DataSet round-trip.
        /// </summary>
        private static byte[] EncryptEntity(object entity, byte[] pwdHash)
        {
			var settings = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.Auto,
				NullValueHandling = NullValueHandling.Include
			};

			var entityJson = JsonConvert.SerializeObject(entity, settings);
			// Rewrites assembly names in $type entries: for example, "Ns.Type, MoDel.ApiClient"
			// becomes "Ns.Type, MoDel". DecryptEntity applies the reverse replacement before
			// deserializing.
			entityJson = entityJson.Replace(", MoDel.ApiClient\"", ", MoDel\"");

            var encoding = new System.Text.UTF8Encoding();

            byte[] toEncryptArray = encoding.GetBytes(entityJson);

			return AES.Encrypt(toEncryptArray, pwdHash);
        }

        /// <summary>
        /// Needs the key and target type of the matching EncryptEntity call; the settings mirror it
        /// so $type entries resolve.
        /// </summary>
        private static T DecryptEntity<T>(byte[] encryptedEntity, byte[] pwdHash)
        {
			var decryptedEntity = AES.Decrypt(encryptedEntity, pwdHash);

			var encoding = new System.Text.UTF8Encoding();
            var plaintext = encoding.GetString(decryptedEntity);
			plaintext = plaintext.Replace(", MoDel\"", ", MoDel.ApiClient\"");

			var settings = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.Auto,
				NullValueHandling = NullValueHandling.Include
			};

			return JsonConvert.DeserializeObject<T>(plaintext, settings);
        }

        /// <summary>
        /// Returns Base64 text of the AES output so the result fits a string property such as
        /// EncryptedPinCode.
        /// </summary>
        private static string EncryptWithDefaultKey(string cleartext)
        {
            byte[] toEncryptArray = DEFAULT_RAW_KEY;

            var encrypted = AES.Encrypt(new UTF8Encoding().GetBytes(cleartext), toEncryptArray);
            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Inverse of EncryptWithDefaultKey; input that is not Base64 makes
        /// Convert.FromBase64String throw FormatException.
        /// </summary>
        private static string DecryptWithDefaultKey(string encrypted)
        {
            byte[] toDecryptArray = DEFAULT_RAW_KEY;
            byte[] encryptedArray = Convert.FromBase64String(encrypted);

            var decrypted = AES.Decrypt(encryptedArray, toDecryptArray);

            return new UTF8Encoding().GetString(decrypted);
        }


        #region Geolocation related

        /// <summary>
        /// A null, empty or whitespace key returns the input instance unchanged; otherwise the
        /// result is a copy whose EncryptedData holds Base64 RSA ciphertext.
        /// </summary>
        public static TrackingActivity Encrypt(TrackingActivity trackingActivity, string key)
        {
            if (string.IsNullOrWhiteSpace(key)) return trackingActivity;
            var encTrackingActivity = Mapper.Map<TrackingActivity>(trackingActivity);

            var toEncrypt = Mapper.Map<EncryptedTrackingActivity>(trackingActivity);
            var encryptedData = EncryptEntityWithPublicKey(toEncrypt, key);

            var encryptedEntity = new EncryptedTrackingActivity();
            Mapper.Map(encryptedEntity, encTrackingActivity);

            encTrackingActivity.EncryptedData = encryptedData;

            return encTrackingActivity;
        }

        /// <summary>
        /// The key string is turned into RSAParameters, and importing them replaces the 2048-bit
        /// key the provider was created with.
        /// </summary>
        private static string EncryptEntityWithPublicKey(object entity, string key)
        {
            var publicKey = Extensions.CryptographyExtensions.ConvertPublicKeyFromString(key);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
            {
                RSAParameters API_PUBLIC_KEY_RSA = publicKey;
                rsa.ImportParameters(API_PUBLIC_KEY_RSA);

                var settings = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.Auto,
                    NullValueHandling = NullValueHandling.Include
                };

                var entityJson = JsonConvert.SerializeObject(entity, settings);
                var encoding = new System.Text.UTF8Encoding();
                byte[] toEncryptArray = encoding.GetBytes(entityJson);

                // false selects PKCS#1 v1.5 padding, which fits a single block: a 2048-bit key
                // takes at most 256 − 11 = 245 bytes of JSON, and longer input throws
                // CryptographicException.
                var encryptedEntity = rsa.Encrypt(toEncryptArray, false);
                return Convert.ToBase64String(encryptedEntity);
            }
        }

        /// <summary>
        /// Same steps as the TrackingActivity overload, but the ciphertext goes into
        /// EncryptedLocation.
        /// </summary>
        public static LocationData Encrypt(LocationData locationData, string key)
        {
            if (string.IsNullOrWhiteSpace(key)) return locationData;
            var encLocationData = Mapper.Map<LocationData>(locationData);

            var toEncrypt = Mapper.Map<EncryptedLocationData>(locationData);
            var encryptedData = EncryptEntityWithPublicKey(toEncrypt, key);

            var encryptedLocationData = new EncryptedLocationData();
            Mapper.Map(encryptedLocationData, encLocationData);

            encLocationData.EncryptedLocation = encryptedData;

            return encLocationData;
        }

        #endregion


        /// <summary>
        /// The key is the 16-byte SHA-256 prefix from PasswordHash, and the result is Base64 text;
        /// DecryptUser with the same password reverses it.
        /// </summary>
        public static string EncryptUser(MobileUserView user, string password)
        {
            var pwdHash = new PasswordHash(password).Value;
            var encryptedEntity = EncryptEntity(user, pwdHash);
            return Convert.ToBase64String(encryptedEntity);
        }

        public static MobileUserView DecryptUser(string userString, string password)
        {
            // The key is derived from the password alone, so it must match the one given to
            // EncryptUser.
            var pwdHash = new PasswordHash(password).Value;
            var encryptedEntity = Convert.FromBase64String(userString);
            return DecryptEntity<MobileUserView>(encryptedEntity, pwdHash);
        }
	}
}
