// Stand-in for the company server on this machine: its state (users, sessions, vehicles with PINs, profiles,
// forms, flat cars, damage trees, translations, documents, pictures, push requests, messages, devices,
// events) held in memory, started from seed.json and changed by the calls the app makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using MoDel.Server.Entities.MobileMembership;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Server
{
    internal enum VehicleStatus { Active, Delivered, Cancelled, Aborted }

    internal sealed class UserRecord
    {
        public MobileUserView View;
        public string PasswordSalt;
        public string PasswordHash;
        public bool Activated;
        public bool LockedByAdmin;
        public string ConfirmCode;
        public string ResetCode;
        public DriverSettings Settings;
        public bool DataConfirmed;
        public byte[] Photo;
        public Guid Guid => View.Guid;
        public string Username => View.Username;
    }

    internal sealed class SessionRecord
    {
        public Guid Id;
        public Guid UserGuid;
        public DateTime Created;
        public PDAClientOSType OsType;
    }

    internal sealed class VehicleRecord
    {
        /// <summary>The current version of the job as the app gets it (without the PIN).</summary>
        public Vehicle2 Data;
        public string Pin;
        public VehicleStatus Status;
        public Guid? AssignedTo;
        public readonly HashSet<Guid> DownloadedBy = new HashSet<Guid>();
        public readonly List<Guid> OldUniqueIds = new List<Guid>();
        public bool JobActive;
        public Guid BaseGuid => Data.BaseUniqueId ?? Data.UniqueId;
        public string Reg => Data.Code;
    }

    internal sealed class StoredBinary
    {
        public Guid Guid;
        public DocumentBinaryType Type;
        public byte[] Raw;
        /// <summary>The picture decrypted with the vehicle PIN or user key, when that worked.</summary>
        public byte[] Plain;
        public uint Crc;
        public string CreatedAt;
        public string Coordinates;
        public DateTime Received;
    }

    internal sealed class DocumentRecord
    {
        public Guid Guid;
        public long FormId;
        public long ProfileId;
        public Guid VehicleBase;
        public Guid VehicleUid;
        public string Key;
        public DocumentStatus Status = DocumentStatus.New;
        public Document2 Issued;
        public Document2 Submitted;
        public string[] EmailTo;
        public DateTime? SubmittedAt;
        public Guid? SubmittedBy;
        public readonly Dictionary<Guid, DocumentBinaryType> Expected = new Dictionary<Guid, DocumentBinaryType>();
        public readonly Dictionary<Guid, StoredBinary> Uploaded = new Dictionary<Guid, StoredBinary>();
        public bool AllPicturesIn => Expected.Keys.All(Uploaded.ContainsKey);
    }

    internal sealed class DocumentGroupRecord
    {
        public Guid VehicleBase;
        public Guid[] DocumentGuids;
        public bool Submitted;
        public DateTime Created;
    }

    internal sealed class PushRecord
    {
        public DevicePushRequestInfo Info;
        public Guid? UserGuid;
        public string DeviceNo;
        public bool Read;
    }

    internal sealed class DiagnosticsRecord
    {
        public Guid Guid;
        public string DeviceId;
        public string UserGuid;
        public string Extension;
        public byte[] Data;
        public DateTime Received;
    }

    internal sealed class DeviceRecord
    {
        public string DeviceNo;
        public string FcmToken;
        public PDAClientOSType OsType;
        public string UserName;
        public DateTime Updated;
    }

    internal sealed class GeneratedImage
    {
        public byte[] Bytes;
        public string Key;
    }

    internal sealed class ServerState
    {
        public readonly object Sync = new object();

        public string LatestAppVersion = "1.0";
        public string ServerStatus = "OK";
        public long DefaultExpensesFormId;

        public readonly List<UserRecord> Users = new List<UserRecord>();
        public readonly Dictionary<Guid, SessionRecord> Sessions = new Dictionary<Guid, SessionRecord>();
        public readonly Dictionary<long, Profile2> Profiles = new Dictionary<long, Profile2>();
        public readonly Dictionary<long, Form2> Forms = new Dictionary<long, Form2>();
        public readonly Dictionary<long, FlatCarOverall2> FlatCars = new Dictionary<long, FlatCarOverall2>();
        public readonly Dictionary<string, FlatCarSelector2[]> Selectors = new Dictionary<string, FlatCarSelector2[]>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<long, DamageTree2> DamageTrees = new Dictionary<long, DamageTree2>();
        public readonly List<MobileLocaleEntry> Translations = new List<MobileLocaleEntry>();
        public readonly List<(long ProfileId, MobileAccountFormOrder Order)> FormOrdering = new List<(long, MobileAccountFormOrder)>();
        public readonly List<VehicleRecord> Vehicles = new List<VehicleRecord>();
        public readonly Dictionary<Guid, DocumentRecord> Documents = new Dictionary<Guid, DocumentRecord>();
        public readonly List<DocumentGroupRecord> DocumentGroups = new List<DocumentGroupRecord>();
        public readonly List<PushRecord> PushRequests = new List<PushRecord>();
        public readonly List<MobileMessageView> Messages = new List<MobileMessageView>();
        public readonly Dictionary<string, DeviceRecord> Devices = new Dictionary<string, DeviceRecord>(StringComparer.OrdinalIgnoreCase);
        public readonly List<DeviceActivity> DeviceActivities = new List<DeviceActivity>();
        public readonly List<DiagnosticsRecord> Diagnostics = new List<DiagnosticsRecord>();
        public readonly List<(Guid UserGuid, Guid VehicleGuid, CheckInOut Action)> CheckInOuts = new List<(Guid, Guid, CheckInOut)>();
        public readonly List<PdaClientEvent2> Events = new List<PdaClientEvent2>();
        public readonly Dictionary<string, GeneratedImage> ImagesByHash = new Dictionary<string, GeneratedImage>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, GeneratedImage> ImagesByGuid = new Dictionary<string, GeneratedImage>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The key pair tracked jobs' positions are encrypted for: a job with location tracking carries its public
        /// half as LocationToken (RSAParameters as XML, the form the app reads it in).
        /// </summary>
        public readonly RSA LocationKey = RSA.Create(2048);

        public string LocationToken()
        {
            using var writer = new System.IO.StringWriter();
            new System.Xml.Serialization.XmlSerializer(typeof(RSAParameters)).Serialize(writer, LocationKey.ExportParameters(false));
            return writer.ToString();
        }

        private long _nextVehicleId = 5001;
        // The app keys stored push requests by Id, so each run of the server starts above the last one's.
        private long _nextPushId = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
        private long _nextUserId = 1;

        public long NextVehicleId() => _nextVehicleId++;
        public long NextPushId() => _nextPushId++;
        public long NextUserId() => _nextUserId++;

        // ---------------------------------------------------------------- lookups

        public UserRecord UserByName(string username) =>
            string.IsNullOrWhiteSpace(username) ? null : Users.FirstOrDefault(u => string.Equals(u.Username, username.Trim(), StringComparison.OrdinalIgnoreCase));

        public UserRecord UserByGuid(Guid guid) => Users.FirstOrDefault(u => u.Guid == guid);

        public VehicleRecord VehicleByReg(string reg)
        {
            var n = NormalizeReg(reg);
            return Vehicles.FirstOrDefault(v => NormalizeReg(v.Reg) == n);
        }

        /// <summary>By current or earlier unique id, or by the base id the versions share.</summary>
        public VehicleRecord VehicleByGuid(Guid guid) =>
            Vehicles.FirstOrDefault(v => v.Data.UniqueId == guid || v.BaseGuid == guid || v.OldUniqueIds.Contains(guid));

        public static string NormalizeReg(string reg) =>
            new string((reg ?? "").Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();

        // ---------------------------------------------------------------- helpers

        public static Guid GuidFrom(string text)
        {
            using var md5 = MD5.Create();
            return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        public static string HexFrom(string text, int chars)
        {
            using var sha = SHA256.Create();
            return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).ToLowerInvariant().Substring(0, chars);
        }

        public static string RandomHex(int chars) => Convert.ToHexString(RandomNumberGenerator.GetBytes((chars + 1) / 2)).ToLowerInvariant().Substring(0, chars);

        public static string NewCode() => RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");

        public static string HashPassword(string password, string salt)
        {
            return Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password ?? ""), Encoding.UTF8.GetBytes(salt), 10000, HashAlgorithmName.SHA256, 32));
        }

        public void SetPassword(UserRecord user, string password)
        {
            user.PasswordSalt = RandomHex(16);
            user.PasswordHash = HashPassword(password, user.PasswordSalt);
            user.View.LastPasswordChange = DateTime.UtcNow;
        }

        public static bool CheckPassword(UserRecord user, string password) =>
            user.PasswordHash != null && HashPassword(password, user.PasswordSalt) == user.PasswordHash;

        /// <summary>A deep copy through DataContractSerializer, so what is handed out never aliases the state.</summary>
        public static T Clone<T>(T value)
        {
            if (value == null) return default;
            var dcs = new DataContractSerializer(typeof(T));
            using var ms = new MemoryStream();
            dcs.WriteObject(ms, value);
            ms.Position = 0;
            return (T)dcs.ReadObject(ms);
        }

        public MobileUserView ViewOf(UserRecord user, Guid? sessionId = null)
        {
            var v = Clone(user.View);
            v.SessionId = sessionId;
            v.IsLocked = user.View.IsLocked || user.LockedByAdmin;
            v.IsEnabled = user.Activated && !v.IsLocked;
            return v;
        }

        public string DriverName(UserRecord u) => $"{u.View.FirstName} {u.View.LastName}".Trim();
    }
}
