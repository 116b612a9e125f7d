// Stand-in for the company server on this machine: the broker (XamarinBrokerService) operations — the
// routes to the XamarinService and the binary URLs on this server, its status, the app's events, the
// version check and the transfer tests.
using System;
using System.Linq;
using System.Security.Cryptography;
using MoDel.ApiClient;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Server
{
    internal sealed class BrokerServiceImpl
    {
        private readonly MoDelServer _server;
        private readonly ServerState _s;
        private readonly CallContext _ctx;

        public BrokerServiceImpl(MoDelServer server, CallContext ctx)
        {
            _server = server;
            _s = server.State;
            _ctx = ctx;
        }

        /// <summary>Routes on the host and port the call came in on, so each listening port routes to itself.</summary>
        public CurrentRoutes GetCurrentRoute(string appVersion, PDAClientOSType osType, string osVersion)
        {
            var b = _ctx.BaseUrl;
            _server.Log($"    app {appVersion} on {osType} ({osVersion}) → {b}");
            return new CurrentRoutes
            {
                ClientServiceURL = b + MoDelServer.ServicePath,
                BinaryDataUploadUrl = b + MoDelServer.UploadPath,
                ImageDownloadURL = b + MoDelServer.DownloadPath,
            };
        }

        /// <summary>"OK", or "UPDATE" when a newer app version is out, or the status set on the console.</summary>
        public string ServerStatus(string appVersion, PDAClientOSType osType)
        {
            lock (_s.Sync)
            {
                if (!string.Equals(_s.ServerStatus, "OK", StringComparison.OrdinalIgnoreCase)) return _s.ServerStatus;
                if (Version.TryParse(appVersion, out var have) && Version.TryParse(_s.LatestAppVersion, out var latest) && latest > have) return "UPDATE";
                return "OK";
            }
        }

        public void SendEvents(PdaClientEvent2[] events)
        {
            lock (_s.Sync)
            {
                events ??= Array.Empty<PdaClientEvent2>();
                _s.Events.AddRange(events);
                _server.Log($"    {events.Length} event(s) received" + string.Concat(events.Take(3).Select(e => $"\n      {e.EventLevel} {e.UserName} {e.Message}")));
            }
        }

        public ClientVersion CheckForUpdate(string version, PDAClientOSType osType, string osVersion) => new ClientVersion();

        public byte[] TestDownload() => RandomNumberGenerator.GetBytes(64 * 1024);

        public void TestUpload(byte[] data) => _server.Log($"    test upload of {data?.Length ?? 0} byte(s)");
    }
}
