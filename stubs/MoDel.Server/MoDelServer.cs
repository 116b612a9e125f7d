// Stand-in for the company server on this machine: the server as a class, usable in-process by tests
// (new MoDelServer(seedPath); Start(port); ...; Stop()). It listens with System.Net.HttpListener on
// 127.0.0.1 and serves the broker at /XamarinBrokerService, the XamarinService at /XamarinService, picture
// uploads at /BinaryUpload and downloads under /Binary (BinaryDownload, GetFlatCarBinary).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MoDel.ApiClient;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Server
{
    /// <summary>Something the server "sent" by e-mail, SMS or push; printed on its console and kept here.</summary>
    public sealed class SentMessage
    {
        /// <summary>"e-mail", "SMS" or "FCM".</summary>
        public string Kind { get; set; }
        public string To { get; set; }
        public string Text { get; set; }
        /// <summary>The code (or username) the message carries, if any.</summary>
        public string Code { get; set; }
        /// <summary>The user it concerns, if any.</summary>
        public string Username { get; set; }
        public DateTime SentAt { get; set; }
        public override string ToString() => $"[{Kind} to {To}] {Text}";
    }

    public sealed class MoDelServer : IDisposable
    {
        public const int DefaultPort = 8733;
        public const string BrokerPath = "/XamarinBrokerService";
        public const string ServicePath = "/XamarinService";
        public const string UploadPath = "/BinaryUpload";
        public const string DownloadPath = "/Binary";
        public const int MaxFailedPasswords = 5;

        /// <summary>
        /// Where the server looks for the session that AuthenticateUser returned (MobileUserView.SessionId,
        /// which the app keeps as "LastUserToken"): a SOAP header or an HTTP header of one of these names
        /// (any namespace, any case), or "Authorization: Bearer &lt;session&gt;", or failing those any SOAP or
        /// HTTP header whose value is a live session id.
        /// </summary>
        public static readonly string[] SessionHeaderNames = { "SessionId", "Session", "SessionToken", "UserToken", "Token", "LastUserToken", "AuthToken", "X-Session-Id" };

        internal ServerState State { get; } = new ServerState();

        private readonly List<SentMessage> _outbox = new List<SentMessage>();
        private readonly SoapDispatcher _broker;
        private readonly SoapDispatcher _service;
        private HttpListener _listener;
        private readonly List<int> _ports = new List<int>();
        private CancellationTokenSource _cts;
        private readonly object _logLock = new object();

        /// <summary>Where the server prints what it does; Console.Out unless changed. Null = silent.</summary>
        public TextWriter Output { get; set; } = Console.Out;

        /// <summary>The largest SOAP request taken, as the service's message size quota; a larger one gets HTTP 413.</summary>
        public int MaxRequestBytes { get; set; } = 4 << 20;

        /// <summary>Raised for each e-mail, SMS or push the server "sends".</summary>
        public event Action<SentMessage> MessageSent;

        /// <summary>The seed file the state came from (null when the embedded copy was used).</summary>
        public string SeedPath { get; }

        /// <param name="seedPath">A seed.json; null = the seed.json beside the program, or the embedded copy.</param>
        public MoDelServer(string seedPath = null)
        {
            string json;
            if (seedPath == null)
            {
                var beside = Path.Combine(AppContext.BaseDirectory, "seed.json");
                if (File.Exists(beside)) seedPath = beside;
            }
            if (seedPath != null)
            {
                json = File.ReadAllText(seedPath);
                SeedPath = Path.GetFullPath(seedPath);
            }
            else json = SeedLoader.ReadEmbedded();
            SeedLoader.Load(State, json);

            _broker = new SoapDispatcher(typeof(XamarinBrokerService), typeof(BrokerServiceImpl), ctx => new BrokerServiceImpl(this, ctx), Log);
            _service = new SoapDispatcher(typeof(XamarinService), typeof(XamarinServiceImpl), ctx => new XamarinServiceImpl(this, ctx), Log);
        }

        // ================================================================ hosting

        public bool IsRunning => _listener?.IsListening == true;

        /// <summary>The ports listened on (the first is the one BaseUrl names).</summary>
        public IReadOnlyList<int> Ports => _ports;

        public int Port => _ports.Count > 0 ? _ports[0] : 0;

        /// <summary>http://127.0.0.1:port</summary>
        public string BaseUrl => $"http://127.0.0.1:{Port}";

        /// <summary>The URL to give the app as BrokerServiceUrl / the "Endpoint" preference.</summary>
        public string BrokerUrl => BaseUrl + BrokerPath;

        public string ServiceUrl => BaseUrl + ServicePath;

        /// <summary>Operations of the contracts with no implementation here (should be none).</summary>
        public IReadOnlyList<string> MissingOperations => _broker.MissingImplementations.Concat(_service.MissingImplementations).ToList();

        /// <summary>Starts listening on 127.0.0.1 on each port; 0 picks a free port.</summary>
        public void Start(params int[] ports)
        {
            if (IsRunning) throw new InvalidOperationException("Already started");
            if (ports == null || ports.Length == 0) ports = new[] { DefaultPort };
            Exception last = null;
            for (var attempt = 0; attempt < 5; attempt++)
            {
                var chosen = ports.Select(p => p == 0 ? FreePort() : p).ToList();
                var listener = new HttpListener();
                foreach (var p in chosen) listener.Prefixes.Add($"http://127.0.0.1:{p}/");
                try
                {
                    listener.Start();
                }
                catch (Exception e) when (ports.Contains(0))
                {
                    last = e;
                    try { listener.Close(); } catch { }
                    continue;
                }
                _listener = listener;
                _ports.Clear();
                _ports.AddRange(chosen);
                _cts = new CancellationTokenSource();
                _ = Task.Run(() => AcceptLoop(listener, _cts.Token));
                return;
            }
            throw new InvalidOperationException("Could not find a free port", last);
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Stop()
        {
            _cts?.Cancel();
            try { _listener?.Stop(); } catch { }
            try { _listener?.Close(); } catch { }
            _listener = null;
        }

        public void Dispose() => Stop();

        private async Task AcceptLoop(HttpListener listener, CancellationToken ct)
        {
            while (!ct.IsCancellationRequested && listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    if (ct.IsCancellationRequested || !listener.IsListening) return;
                    continue;
                }
                _ = Task.Run(() => HandleSafe(ctx));
            }
        }

        private void HandleSafe(HttpListenerContext ctx)
        {
            try
            {
                Handle(ctx);
            }
            catch (Exception e)
            {
                Log($"{Now} {ctx.Request.HttpMethod} {ctx.Request.Url?.AbsolutePath}: {e.GetType().Name}: {e.Message}");
                try { Reply(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); } catch { }
            }
        }

        private static string Now => DateTime.Now.ToString("HH:mm:ss");

        private void Handle(HttpListenerContext http)
        {
            var req = http.Request;
            var path = req.Url.AbsolutePath.TrimEnd('/');
            var baseUrl = req.Url.GetLeftPart(UriPartial.Authority);

            if (req.HttpMethod == "POST" && (Is(path, BrokerPath) || Is(path, ServicePath)))
            {
                var dispatcher = Is(path, BrokerPath) ? _broker : _service;
                var body = ReadAll(req.InputStream);
                if (body.Length > MaxRequestBytes)
                {
                    Log($"{Now} {req.HttpMethod} {path}: {body.Length} bytes → 413");
                    Reply(http, 413, "text/plain", Encoding.UTF8.GetBytes("Request Entity Too Large"));
                    return;
                }
                var call = new CallContext { BaseUrl = baseUrl, RemoteEndPoint = req.RemoteEndPoint?.ToString() };
                foreach (string h in req.Headers) call.HttpHeaders[h] = req.Headers[h];
                var action = req.Headers["SOAPAction"];
                var opName = action?.Trim('"').Split('/').LastOrDefault();
                Log($"{Now} {dispatcher.ContractName}.{opName}");
                var (status, reply) = dispatcher.Handle(body, action, call);
                Reply(http, status, "text/xml; charset=utf-8", reply);
                return;
            }
            if (req.HttpMethod == "GET" && (Is(path, BrokerPath) || Is(path, ServicePath)))
            {
                Reply(http, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes($"MoDel server stand-in: {path} takes SOAP 1.1 POSTs."));
                return;
            }
            if (req.HttpMethod == "POST" && Is(path, UploadPath))
            {
                var text = Upload(req);
                Reply(http, 200, "text/plain", Encoding.UTF8.GetBytes(text));
                return;
            }
            if (req.HttpMethod == "GET" && Is(path, DownloadPath + "/BinaryDownload"))
            {
                var (ok, type, bytes) = Download(req);
                Reply(http, 200, ok ? type : "text/plain", bytes);
                return;
            }
            if (req.HttpMethod == "GET" && Is(path, DownloadPath + "/GetFlatCarBinary"))
            {
                var (ok, type, bytes) = FlatCarBinary(req);
                Reply(http, 200, ok ? type : "text/plain", bytes);
                return;
            }
            Log($"{Now} {req.HttpMethod} {req.Url.PathAndQuery} → 404");
            Reply(http, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
        }

        private static bool Is(string path, string expected) => string.Equals(path, expected, StringComparison.OrdinalIgnoreCase);

        private static byte[] ReadAll(Stream s)
        {
            using var ms = new MemoryStream();
            s.CopyTo(ms);
            return ms.ToArray();
        }

        private static void Reply(HttpListenerContext http, int status, string contentType, byte[] body)
        {
            var resp = http.Response;
            resp.StatusCode = status;
            resp.ContentType = contentType;
            resp.ContentLength64 = body.Length;
            resp.OutputStream.Write(body, 0, body.Length);
            resp.OutputStream.Close();
        }

        // ================================================================ binaries

        /// <summary>
        /// A picture upload as BitmapUploader sends it: the body is the picture as stored on the phone
        /// (encrypted), headers DocumentGuid, DocumentKey, Type, Guid, CRC (CRC-32 of the body, decimal),
        /// CreatedAt, Coordinates. Answers "OK" or the reason it was refused.
        /// </summary>
        private string Upload(HttpListenerRequest req)
        {
            var body = ReadAll(req.InputStream);
            var h = req.Headers;
            string Refuse(string why)
            {
                Log($"{Now} upload of picture {h["Guid"]} refused: {why}");
                return why;
            }
            if (!uint.TryParse(h["CRC"], out var crc)) return Refuse("Missing or bad CRC header");
            var actual = Crc32.Compute(body);
            if (actual != crc) return Refuse($"CRC mismatch: header {crc}, body {actual} ({body.Length} bytes)");
            if (string.Equals(h["Type"], "Diagnostics", StringComparison.OrdinalIgnoreCase))
            {
                // A diagnostics zip belongs to a device, not to a document: it is kept as it came.
                if (!Guid.TryParse(h["Guid"], out var diagGuid)) return Refuse("Missing Guid");
                lock (State.Sync)
                    State.Diagnostics.Add(new DiagnosticsRecord { Guid = diagGuid, DeviceId = h["DeviceId"], UserGuid = h["UserGuid"], Extension = h["FileExtension"], Data = body, Received = DateTime.UtcNow });
                Log($"{Now} diagnostics {diagGuid}{h["FileExtension"]} from device {h["DeviceId"]} stored, {body.Length} bytes, CRC ok");
                return "OK";
            }
            if (!Guid.TryParse(h["DocumentGuid"], out var docGuid)) return Refuse("Missing DocumentGuid");
            if (!Guid.TryParse(h["Guid"], out var picGuid)) return Refuse("Missing Guid");
            Enum.TryParse<DocumentBinaryType>(h["Type"], true, out var type);
            var key = h["DocumentKey"];

            lock (State.Sync)
            {
                var user = State.UserByGuid(docGuid);
                if (user != null)
                {
                    if (!string.Equals(user.View.SecurityKey, key, StringComparison.Ordinal)) return Refuse("Wrong key");
                    user.Photo = body;
                    user.View.PhotoGuid = picGuid;
                    Log($"{Now} profile photo of {user.Username} stored ({body.Length} bytes, CRC ok)");
                    return "OK";
                }
                if (!State.Documents.TryGetValue(docGuid, out var doc)) return Refuse($"Unknown document {docGuid}");
                if (!string.Equals(doc.Key, key, StringComparison.Ordinal)) return Refuse("Wrong document key");
                if (!doc.Expected.TryGetValue(picGuid, out var expectedType)) return Refuse($"Picture {picGuid} is not in the document");
                var stored = new StoredBinary
                {
                    Guid = picGuid,
                    Type = type == DocumentBinaryType.Undefined ? expectedType : type,
                    Raw = body,
                    Crc = crc,
                    CreatedAt = h["CreatedAt"],
                    Coordinates = h["Coordinates"],
                    Received = DateTime.UtcNow,
                };
                stored.Plain = string.Equals(h["Encrypted"], "true", StringComparison.OrdinalIgnoreCase) ? TryDecrypt(body, doc) : body;
                doc.Uploaded[picGuid] = stored;
                var left = doc.Expected.Keys.Count(g => !doc.Uploaded.ContainsKey(g));
                if (left == 0 && doc.Status == DocumentStatus.SubmittedWithoutPictures) doc.Status = DocumentStatus.Received;
                Log($"{Now} picture {picGuid} ({stored.Type}) of document {docGuid} stored, {body.Length} bytes, CRC ok{(stored.Plain != null ? ", readable" : "")}; {left} to go");
                return "OK";
            }
        }

        /// <summary>The phone encrypts pictures with the job's PIN hash or the driver's key; the server knows both.</summary>
        private byte[] TryDecrypt(byte[] data, DocumentRecord doc)
        {
            var keys = new List<byte[]>();
            var v = State.VehicleByGuid(doc.VehicleBase);
            if (v?.Pin != null)
            {
                using var sha = SHA256.Create();
                keys.Add(sha.ComputeHash(Encoding.UTF8.GetBytes(v.Pin)).Take(16).ToArray());
            }
            foreach (var u in new[] { doc.SubmittedBy }.Where(g => g.HasValue).Select(g => State.UserByGuid(g.Value)).Where(u => u?.View.SecHash != null))
                keys.Add(Encoding.UTF8.GetBytes(u.View.SecHash));
            if (data.Length < 32) return null;
            foreach (var k in keys)
            {
                try
                {
                    using var aes = Aes.Create();
                    aes.Key = k;
                    var plain = aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16), PaddingMode.PKCS7);
                    var isJpeg = plain.Length > 3 && plain[0] == 0xFF && plain[1] == 0xD8;
                    var isPng = plain.Length > 8 && plain[0] == 0x89 && plain[1] == 0x50;
                    if (isJpeg || isPng) return plain;
                }
                catch (CryptographicException) { }
            }
            return null;
        }

        private (bool ok, string type, byte[] bytes) Download(HttpListenerRequest req)
        {
            var q = req.QueryString;
            var guidText = q["guid"];
            var key = q["key"];
            (bool, string, byte[]) Fail(string why)
            {
                Log($"{Now} download {guidText}: {why}");
                return (false, null, Encoding.UTF8.GetBytes(why));
            }
            lock (State.Sync)
            {
                if (guidText != null && State.ImagesByGuid.TryGetValue(guidText, out var img))
                {
                    if (!string.Equals(img.Key, key, StringComparison.Ordinal)) return Fail("Wrong key");
                    Log($"{Now} download flat-car picture {guidText}");
                    return (true, "image/png", img.Bytes);
                }
                if (!Guid.TryParse(guidText, out var guid)) return Fail("Missing guid");
                var user = State.UserByGuid(guid);
                if (user != null)
                {
                    if (!string.Equals(user.View.SecurityKey, key, StringComparison.Ordinal)) return Fail("Wrong key");
                    if (user.Photo == null) return Fail("No profile photo");
                    Log($"{Now} download profile photo of {user.Username}");
                    return (true, "image/jpeg", user.Photo);
                }
                foreach (var doc in State.Documents.Values)
                {
                    if (!doc.Uploaded.TryGetValue(guid, out var pic)) continue;
                    if (!string.Equals(doc.Key, key, StringComparison.Ordinal)) return Fail("Wrong key");
                    if (pic.Plain == null) return Fail("The picture cannot be read on the server");
                    Log($"{Now} download picture {guid} of document {doc.Guid}");
                    return (true, "image/jpeg", pic.Plain);
                }
                return Fail("Not found");
            }
        }

        private (bool ok, string type, byte[] bytes) FlatCarBinary(HttpListenerRequest req)
        {
            var q = req.QueryString;
            var hash = q["hash"];
            lock (State.Sync)
            {
                if (hash == null || !State.ImagesByHash.TryGetValue(hash, out var img))
                {
                    Log($"{Now} flat-car binary {hash}: not found");
                    return (false, null, Encoding.UTF8.GetBytes("Not found"));
                }
                if (!string.Equals(img.Key, q["key"], StringComparison.Ordinal))
                {
                    Log($"{Now} flat-car binary {hash}: wrong key");
                    return (false, null, Encoding.UTF8.GetBytes("Wrong key"));
                }
                Log($"{Now} flat-car {(q["isMask"] == "True" ? "mask" : "picture")} {hash}");
                return (true, "image/png", img.Bytes);
            }
        }

        // ================================================================ output

        internal void Log(string line)
        {
            var w = Output;
            if (w == null) return;
            lock (_logLock)
            {
                w.WriteLine(line);
                w.Flush();
            }
        }

        /// <summary>What a real server would e-mail, text or push: printed and kept in the Outbox.</summary>
        internal void Send(string kind, string to, string text, string code, string username)
        {
            var m = new SentMessage { Kind = kind, To = to, Text = text, Code = code, Username = username, SentAt = DateTime.UtcNow };
            lock (_outbox) _outbox.Add(m);
            Log("    " + m);
            MessageSent?.Invoke(m);
        }

        /// <summary>Everything sent so far, oldest first.</summary>
        public IReadOnlyList<SentMessage> Outbox
        {
            get { lock (_outbox) return _outbox.ToList(); }
        }

        /// <summary>The code last sent concerning the user (confirmation, reset or username), or null.</summary>
        public string LastCodeFor(string username)
        {
            lock (_outbox)
                return _outbox.LastOrDefault(m => m.Code != null && m.Kind != "FCM" && string.Equals(m.Username, username, StringComparison.OrdinalIgnoreCase))?.Code;
        }

        /// <summary>The call's live session id, else the token it named (unknown to the server), else null.</summary>
        internal string SessionTokenOf(CallContext ctx)
        {
            var named = ctx.Header(SessionHeaderNames);
            string bearer = null;
            if (ctx.HttpHeaders.TryGetValue("Authorization", out var auth) && auth != null && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                bearer = auth.Substring(7).Trim();
            var candidates = new List<string> { named, bearer };
            // Whatever the header is called: a value that is a live session id is the session.
            candidates.AddRange(ctx.SoapHeaders.Values.Concat(ctx.HttpHeaders.Values));
            lock (State.Sync)
            {
                foreach (var c in candidates)
                    if (Guid.TryParse(c?.Trim(), out var g) && State.Sessions.ContainsKey(g)) return g.ToString();
            }
            return named ?? bearer;
        }

        /// <summary>Announces new push requests the way FCM would (data keys request_name and job_guid).</summary>
        internal void AnnouncePush(PushRecord p)
        {
            if (p == null) return;
            var guid = p.Info.Attachment?.Guid;
            var data = $"request_name={p.Info.RequestName}" + (guid.HasValue ? $" job_guid={guid}" : "");
            // The message's title and body go with it, as the phone shows them in a notification.
            var texts = string.IsNullOrEmpty(p.Info.RequestData) ? null : System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(p.Info.RequestData);
            foreach (var key in new[] { "title", "body" })
                if (texts != null && texts.TryGetValue(key, out var text)) data += $" {key}=\"{text.Replace("\"", "\\\"")}\"";
            if (p.DeviceNo != null)
            {
                Send("FCM", $"device {p.DeviceNo}", data, null, State.Devices.TryGetValue(p.DeviceNo, out var d) ? d.UserName : null);
                return;
            }
            var user = p.UserGuid.HasValue ? State.UserByGuid(p.UserGuid.Value) : null;
            var devices = State.Devices.Values.Where(d => user != null && string.Equals(d.UserName, user.Username, StringComparison.OrdinalIgnoreCase)).Select(d => d.DeviceNo).ToList();
            var to = user?.Username + (devices.Count > 0 ? $" (device {string.Join(", ", devices)})" : " (no device registered)");
            Send("FCM", to, data, null, user?.Username);
        }

        internal void DocumentCompleted(DocumentRecord d)
        {
            var v = State.VehicleByGuid(d.VehicleBase);
            State.Forms.TryGetValue(d.FormId, out var form);
            var name = $"{form?.Name ?? "document"} of {v?.Reg}";
            var to = new List<string>();
            if (d.EmailTo != null) to.AddRange(d.EmailTo);
            if (!string.IsNullOrWhiteSpace(d.Submitted?.CustomerEmail)) to.Add(d.Submitted.CustomerEmail);
            if (!string.IsNullOrWhiteSpace(d.Submitted?.CustomerEmailCC)) to.AddRange(d.Submitted.CustomerEmailCC.Split(',', ';').Select(x => x.Trim()).Where(x => x.Length > 0));
            foreach (var addr in to.Distinct(StringComparer.OrdinalIgnoreCase))
                Send("e-mail", addr, $"{name} is complete ({d.Submitted?.DataSet?.Count ?? 0} field(s), {d.Uploaded.Count} picture(s))", null, null);
            if (v != null && Jobs.CheckJobDelivered(State, v)) Log($"    job {v.Reg} delivered");
        }

        // ================================================================ commands (console and tests)

        /// <summary>Runs one console command (see "help") and returns what it prints.</summary>
        public string Execute(string commandLine) => Commands.Run(this, commandLine);

        /// <summary>Assigns the job to the driver and pushes it to them ("push_job").</summary>
        public string PushJob(string username, string reg)
        {
            lock (State.Sync)
            {
                var u = State.UserByName(username) ?? throw new ArgumentException($"no driver '{username}'");
                var v = State.VehicleByReg(reg) ?? throw new ArgumentException($"no job '{reg}'");
                if (v.Status != VehicleStatus.Active) throw new ArgumentException($"job {v.Reg} is {v.Status}");
                AnnouncePush(Jobs.PushJob(State, u, v));
                return $"job {v.Reg} pushed to {u.Username}";
            }
        }

        /// <summary>A new version of the job with the given Vehicle2 members changed, pushed to its drivers ("push_job_update").</summary>
        public string UpdateJob(string reg, IDictionary<string, string> changes = null)
        {
            lock (State.Sync)
            {
                var v = State.VehicleByReg(reg) ?? throw new ArgumentException($"no job '{reg}'");
                var pushes = Jobs.UpdateJob(State, v, changes);
                foreach (var p in pushes) AnnouncePush(p);
                return $"job {v.Reg} is now version {v.Data.UniqueId} (id {v.Data.Id}); {pushes.Count} driver(s) told";
            }
        }

        /// <summary>Removes the job from its drivers ("remove_job"); reason: unassigned, reassigned, cancelled or aborted.</summary>
        public string RemoveJob(string reg, string reason = "unassigned")
        {
            reason = string.IsNullOrWhiteSpace(reason) ? "unassigned" : reason.Trim().ToLowerInvariant();
            if (!new[] { "unassigned", "reassigned", "cancelled", "aborted" }.Contains(reason))
                throw new ArgumentException("reason: unassigned, reassigned, cancelled or aborted");
            lock (State.Sync)
            {
                var v = State.VehicleByReg(reg) ?? throw new ArgumentException($"no job '{reg}'");
                var pushes = Jobs.RemoveJob(State, v, reason);
                foreach (var p in pushes) AnnouncePush(p);
                return $"job {v.Reg} removed ({reason}); {pushes.Count} driver(s) told";
            }
        }

        /// <summary>A message from the office about the job, pushed to its drivers ("send_message").</summary>
        public string SendMessage(string reg, string text)
        {
            if (string.IsNullOrWhiteSpace(text)) throw new ArgumentException("no text");
            lock (State.Sync)
            {
                var v = State.VehicleByReg(reg) ?? throw new ArgumentException($"no job '{reg}'");
                var (_, pushes) = Jobs.OfficeMessage(State, v, text);
                foreach (var p in pushes) AnnouncePush(p);
                return $"message about {v.Reg} sent; {pushes.Count} driver(s) told";
            }
        }

        /// <summary>target: a device number, or a username (all devices registered for that user).</summary>
        public string RequestDiagnostics(string target)
        {
            lock (State.Sync)
            {
                var u = State.UserByName(target);
                var devices = u == null
                    ? new List<string> { target }
                    : State.Devices.Values.Where(d => string.Equals(d.UserName, u.Username, StringComparison.OrdinalIgnoreCase)).Select(d => d.DeviceNo).ToList();
                if (devices.Count == 0) throw new ArgumentException($"{u.Username} has no device registered (UpdateFcmDeviceRegistration); give a device number");
                foreach (var d in devices) AnnouncePush(Jobs.RequestDiagnostics(State, d));
                return $"diagnostics requested from {string.Join(", ", devices)}";
            }
        }

        /// <summary>The version GetMobileAppLatestVersion answers (the app offers an update when it is newer).</summary>
        public string LatestAppVersion
        {
            get { lock (State.Sync) return State.LatestAppVersion; }
            set
            {
                if (!Version.TryParse(value, out _)) throw new ArgumentException("a version is major.minor[.build]");
                lock (State.Sync) State.LatestAppVersion = value;
            }
        }

        public void SetLatestVersion(string version) => LatestAppVersion = version;

        /// <summary>Reg numbers, PINs, statuses and drivers of the jobs the server has (as "jobs" prints them).</summary>
        public string Describe() => Execute("users") + Environment.NewLine + Execute("jobs");
    }
}
