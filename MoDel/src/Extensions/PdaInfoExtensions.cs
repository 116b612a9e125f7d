using System.Collections.Generic;
using System.Net;
using System.ServiceModel.Channels;

namespace MoDel.Extensions
{
    /// <summary>
    /// Writes what the server needs to know about the device and the signed-in session on every
    /// request: as SOAP headers on service calls and as HTTP headers on binary uploads and
    /// downloads, under the same names.
    /// </summary>
    public static class PdaInfoExtensions
    {
        public const string PdaInfoNamespace = "http://www.ralrador.com/MoDel/PdaInfo";

        public static void WritePdaInfo(this MessageHeaders headers)
        {
            foreach (var info in GetPdaInfo())
            {
                headers.Add(MessageHeader.CreateHeader(info.Key, PdaInfoNamespace, info.Value));
            }
        }

        public static void WritePdaInfo(this WebHeaderCollection headers)
        {
            foreach (var info in GetPdaInfo())
            {
                headers[info.Key] = info.Value;
            }
        }

        /// <summary>
        /// Values that are not known yet (no session before login, no device id before the host
        /// sets it) are left out.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> GetPdaInfo()
        {
            var identity = App.CurrentIdentity;
            var values = new Dictionary<string, string>
            {
                { "DeviceId", App.DeviceId },
                { "AppInstanceId", App.AppInstanceId.ToString() },
                { "AppVersion", App.VersionNumber },
                { "OsType", App.OsType.ToString() },
                { "OsVersion", App.OsVersion },
                { "DeviceType", App.DeviceType.ToString() },
                { "DeviceModel", App.DeviceModel },
                { "SessionId", identity?.SessionId?.ToString() },
                { "UserGuid", identity != null && identity.IsAuthenticated ? identity.Guid.ToString() : null },
            };

            foreach (var value in values)
            {
                if (!string.IsNullOrEmpty(value.Value))
                    yield return value;
            }
        }
    }
}
