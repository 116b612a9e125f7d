// Stand-in for the company server on this machine: the XamarinService operations. Each one works on the
// server's state under its lock; faults are the FaultContracts the app catches (SecurityFault carries the
// code SecurityErrorsHelper maps). Operations for a user need the session that AuthenticateUser handed out,
// sent with the call as a SOAP or HTTP header (see MoDelServer.SessionHeaderNames).
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using MoDel.Framework.Faults;
using MoDel.Server.Entities.MobileMembership;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Server
{
    internal static class Faults
    {
        public static FaultException<SecurityFault> Security(string code) =>
            new FaultException<SecurityFault>(new SecurityFault { Message = code }, new FaultReason(code));

        public static FaultException<GeneralFault> General(string message) =>
            new FaultException<GeneralFault>(new GeneralFault { Message = message }, new FaultReason(message));

        public static FaultException<T> Of<T>(string reason) where T : new() =>
            new FaultException<T>(new T(), new FaultReason(reason));
    }

    internal sealed class XamarinServiceImpl
    {
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,]+$");

        private readonly MoDelServer _server;
        private readonly ServerState _s;
        private readonly CallContext _ctx;

        public XamarinServiceImpl(MoDelServer server, CallContext ctx)
        {
            _server = server;
            _s = server.State;
            _ctx = ctx;
        }

        private void Note(string text) => _server.Log("    " + text);

        // ================================================================ session

        /// <summary>The user of the call's session; SecurityFault "SessionExpired" without a valid one.</summary>
        private UserRecord RequireUser()
        {
            var token = _server.SessionTokenOf(_ctx);
            if (token == null || !Guid.TryParse(token, out var sid) || !_s.Sessions.TryGetValue(sid, out var session))
            {
                Note(token == null ? "no session header → SecurityFault SessionExpired" : $"unknown session {token} → SecurityFault SessionExpired");
                throw Faults.Security("SessionExpired");
            }
            var user = _s.UserByGuid(session.UserGuid);
            if (user == null)
            {
                _s.Sessions.Remove(sid);
                throw Faults.Security("UserNotExists");
            }
            if (user.LockedByAdmin) throw Faults.Security("UserLockedByAdmin");
            user.View.LastAccessed = DateTime.UtcNow;
            return user;
        }

        private UserRecord OptionalUser()
        {
            var token = _server.SessionTokenOf(_ctx);
            if (token != null && Guid.TryParse(token, out var sid) && _s.Sessions.TryGetValue(sid, out var session))
                return _s.UserByGuid(session.UserGuid);
            return null;
        }

        private VehicleRecord VehicleWithKey(Guid vehicleUid, string vehicleKey)
        {
            var v = _s.VehicleByGuid(vehicleUid);
            if (v == null) throw Faults.General($"No job with id {vehicleUid}");
            if (!string.Equals(v.Data.SecureKey, vehicleKey, StringComparison.Ordinal)) throw Faults.General("The job's key does not match");
            return v;
        }

        private Vehicle2 Issue(VehicleRecord v)
        {
            var copy = ServerState.Clone(v.Data);
            copy.PinCode = v.Pin;
            return copy;
        }

        private void CheckDownloadable(VehicleRecord v)
        {
            switch (v.Status)
            {
                case VehicleStatus.Delivered: throw Faults.Of<AlreadyDeliveredFault>($"Job {v.Reg} has already been delivered");
                case VehicleStatus.Cancelled: throw Faults.Of<VehicleCancelledFault>($"Job {v.Reg} has been cancelled");
                case VehicleStatus.Aborted: throw Faults.Of<VehicleAbortedFault>($"Job {v.Reg} has been aborted");
            }
            if (v.Data.ProfileId == null || !_s.Profiles.ContainsKey(v.Data.ProfileId.Value))
                throw Faults.Of<ProfileNotFoundFault>($"Job {v.Reg} has no profile the server knows");
        }

        // ================================================================ jobs

        public Vehicle2 GetVehicle(string regNo, string pinCode, DeviceType deviceType)
        {
            lock (_s.Sync)
            {
                var reg = ServerState.NormalizeReg(regNo);
                if (reg.Length < 2 || reg.Length > 10) throw Faults.Of<InvalidRegNoFault>($"'{regNo}' is not a registration number");
                var v = _s.VehicleByReg(reg);
                if (v == null || !string.Equals(v.Pin, pinCode?.Trim(), StringComparison.Ordinal))
                {
                    Note($"{reg}: no job with that reg/PIN → NoVehicleFoundFault");
                    throw Faults.Of<NoVehicleFoundFault>("No job found for that registration number and PIN");
                }
                CheckDownloadable(v);
                Note($"{reg}: job {v.Data.UniqueId} (profile {v.Data.ProfileId})");
                return Issue(v);
            }
        }

        public Vehicle2 GetVehicleByGuid(Guid guid, DeviceType deviceType)
        {
            lock (_s.Sync)
            {
                var user = RequireUser();
                var v = _s.VehicleByGuid(guid);
                if (v == null || (v.AssignedTo.HasValue && v.AssignedTo != user.Guid && !v.DownloadedBy.Contains(user.Guid)))
                {
                    Note($"{guid}: not a job of {user.Username} → NoVehicleFoundFault");
                    throw Faults.Of<NoVehicleFoundFault>("No job found");
                }
                CheckDownloadable(v);
                Note($"{v.Reg}: version {v.Data.UniqueId}");
                return Issue(v);
            }
        }

        public Profile2 GetProfile(long profileId, Guid vehicleUid, string vehicleKey)
        {
            lock (_s.Sync)
            {
                var v = VehicleWithKey(vehicleUid, vehicleKey);
                if (!_s.Profiles.TryGetValue(profileId, out var p) || v.Data.ProfileId != profileId)
                    throw Faults.Of<ProfileNotFoundFault>($"No profile {profileId} for this job");
                return ServerState.Clone(p);
            }
        }

        private Form2 FormFor(long formId, VehicleRecord v)
        {
            if (!_s.Forms.TryGetValue(formId, out var f)) throw Faults.General($"No form {formId}");
            return f;
        }

        public Form2 GetForm(long formId, Guid vehicleUid, string vehicleKey, int? versionCode)
        {
            lock (_s.Sync)
            {
                var v = VehicleWithKey(vehicleUid, vehicleKey);
                return ServerState.Clone(FormFor(formId, v));
            }
        }

        /// <summary>The form with its sections and controls in their sort order and its place in the account's form ordering.</summary>
        public Form2 GetOrderedForm(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode)
        {
            lock (_s.Sync)
            {
                var v = VehicleWithKey(vehicleUid, vehicleKey);
                var f = ServerState.Clone(FormFor(formId, v));
                f.Sections = (f.Sections ?? Array.Empty<FormSection2>()).OrderBy(x => x.SortOrder).ToArray();
                foreach (var sec in f.Sections)
                    sec.Controls = (sec.Controls ?? Array.Empty<FormControl2>()).OrderBy(c => c.SortOrder).ToArray();
                var order = _s.FormOrdering.Where(o => o.ProfileId == v.Data.ProfileId && string.Equals(o.Order.FormType, f.TypeName, StringComparison.OrdinalIgnoreCase))
                    .Select(o => o.Order).FirstOrDefault();
                if (order != null)
                {
                    f.FormOrder = order.FormOrder;
                    f.IsFinal = order.IsFinal;
                }
                if (versionCode.HasValue) f.VersionCode = Math.Max(f.VersionCode, versionCode.Value);
                return f;
            }
        }

        public FlatCarOverall2 GetFlatCar(long flatCarId, Guid vehicleUid, string vehicleKey)
        {
            lock (_s.Sync)
            {
                VehicleWithKey(vehicleUid, vehicleKey);
                if (!_s.FlatCars.TryGetValue(flatCarId, out var fc)) throw Faults.General($"No flat car {flatCarId}");
                return ServerState.Clone(fc);
            }
        }

        public FlatCarSelector2[] GetFlatCarSelectors(string selectorName, Guid vehicleUid, string vehicleKey)
        {
            lock (_s.Sync)
            {
                VehicleWithKey(vehicleUid, vehicleKey);
                if (selectorName == null || !_s.Selectors.TryGetValue(selectorName, out var sel)) return Array.Empty<FlatCarSelector2>();
                return ServerState.Clone(sel.Where(x => x.IsEnabled).OrderBy(x => x.Priority).ToArray());
            }
        }

        /// <summary>Null when the app already has this version (or names no tree).</summary>
        public DamageTree2 GetDamageTree(long? damageTreeId, int? version)
        {
            lock (_s.Sync)
            {
                if (!damageTreeId.HasValue) return null;
                if (!_s.DamageTrees.TryGetValue(damageTreeId.Value, out var t)) throw Faults.General($"No damage tree {damageTreeId}");
                if (version.HasValue && version.Value >= t.Version) return null;
                return ServerState.Clone(t);
            }
        }

        public MobileLocaleEntry[] GetTranslations(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey)
        {
            lock (_s.Sync)
            {
                VehicleWithKey(vehicleUid, vehicleKey);
                var since = lastUpdated.HasValue ? DateTime.SpecifyKind(lastUpdated.Value, DateTimeKind.Utc) : (DateTime?)null;
                var list = _s.Translations.Where(t => since == null || t.LastUpdate > since).ToArray();
                Note($"{list.Length} translation(s) since {since?.ToString("u") ?? "the start"}");
                return ServerState.Clone(list);
            }
        }

        public long GetDefaultExpensesForm(Guid vehicleUid)
        {
            lock (_s.Sync)
            {
                if (_s.VehicleByGuid(vehicleUid) == null) throw Faults.General($"No job with id {vehicleUid}");
                return _s.DefaultExpensesFormId;
            }
        }

        public MobileAccountFormOrder[] GetAccountFormOrdering(long profileId, Guid vehicleGuid)
        {
            lock (_s.Sync)
            {
                RequireUser();
                if (_s.VehicleByGuid(vehicleGuid) == null) throw Faults.General($"No job with id {vehicleGuid}");
                return ServerState.Clone(_s.FormOrdering.Where(o => o.ProfileId == profileId).Select(o => o.Order).OrderBy(o => o.FormOrder).ToArray());
            }
        }

        public bool SendJobActive(long profileId, Guid vehicleUid)
        {
            lock (_s.Sync)
            {
                RequireUser();
                var v = _s.VehicleByGuid(vehicleUid) ?? throw Faults.General($"No job with id {vehicleUid}");
                _s.Profiles.TryGetValue(profileId, out var p);
                v.JobActive = v.Data.SendJobActive && (p?.SendJobActive ?? true);
                Note($"{v.Reg}: job active = {v.JobActive}");
                return v.JobActive;
            }
        }

        public Guid? GetBaseGuidForJobId(Guid jobGuid)
        {
            lock (_s.Sync)
            {
                RequireUser();
                return _s.VehicleByGuid(jobGuid)?.BaseGuid;
            }
        }

        public void NotifyVehicleDownloaded(Guid guid, string deviceNo, bool automatically)
        {
            lock (_s.Sync)
            {
                var user = RequireUser();
                var v = _s.VehicleByGuid(guid) ?? throw Faults.General($"No job with id {guid}");
                v.DownloadedBy.Add(user.Guid);
                foreach (var p in _s.PushRequests.Where(p => p.UserGuid == user.Guid && p.Info.RequestName == "push_job" && p.Info.Attachment?.Guid == v.BaseGuid))
                    p.Read = true;
                Note($"{v.Reg} downloaded by {user.Username} on {deviceNo} ({(automatically ? "pushed" : "by hand")})");
            }
        }

        public void NotifyVehicleRemoved(Guid guid, string deviceNo)
        {
            lock (_s.Sync)
            {
                var user = RequireUser();
                var v = _s.VehicleByGuid(guid);
                if (v == null) return;
                v.DownloadedBy.Remove(user.Guid);
                Note($"{v.Reg} removed from {deviceNo} by {user.Username}");
            }
        }

        public void UpdateVehicleForDocuments(Guid oldGuid, Guid newGuid)
        {
            lock (_s.Sync)
            {
                RequireUser();
                var n = 0;
                foreach (var d in _s.Documents.Values.Where(d => d.VehicleUid == oldGuid))
                {
                    d.VehicleUid = newGuid;
                    n++;
                }
                Note($"{n} document(s) moved to job version {newGuid}");
            }
        }

        // ================================================================ documents

        public Document2[] GetDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey)
        {
            lock (_s.Sync)
            {
                var v = VehicleWithKey(vehicleUid, vehicleKey);
                var form = FormFor(formId, v);
                var docs = Jobs.DocumentsFor(_s, v, form, profileId);
                Note($"{v.Reg} form {formId}: {docs.Count} document(s)");
                return docs.Select(d => ServerState.Clone(d.Issued)).ToArray();
            }
        }

        /// <summary>The job's documents for the form and the submitted ones of the linked job (to copy damages from).</summary>
        public Document2[] GetAllDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey)
        {
            lock (_s.Sync)
            {
                var v = VehicleWithKey(vehicleUid, vehicleKey);
                var form = FormFor(formId, v);
                var docs = Jobs.DocumentsFor(_s, v, form, profileId).Select(d => ServerState.Clone(d.Issued)).ToList();
                if (v.Data.LinkedVehicleGuid.HasValue)
                {
                    var linked = _s.VehicleByGuid(v.Data.LinkedVehicleGuid.Value);
                    if (linked != null)
                        docs.AddRange(_s.Documents.Values.Where(d => d.VehicleBase == linked.BaseGuid && d.FormId == formId && d.Submitted != null)
                            .Select(d => ServerState.Clone(d.Submitted)));
                }
                return docs.ToArray();
            }
        }

        public bool CreateDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids)
        {
            lock (_s.Sync)
            {
                var v = VehicleWithKey(vehicleUid, vehicleKey);
                _s.DocumentGroups.RemoveAll(g => g.VehicleBase == v.BaseGuid && !g.Submitted);
                _s.DocumentGroups.Add(new DocumentGroupRecord { VehicleBase = v.BaseGuid, DocumentGuids = documentGuids ?? Array.Empty<Guid>(), Created = DateTime.UtcNow });
                Note($"{v.Reg}: group of {documentGuids?.Length ?? 0} document(s)");
                return true;
            }
        }

        public void SubmitDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids)
        {
            lock (_s.Sync)
            {
                var v = VehicleWithKey(vehicleUid, vehicleKey);
                var set = new HashSet<Guid>(documentGuids ?? Array.Empty<Guid>());
                var g = _s.DocumentGroups.FirstOrDefault(x => x.VehicleBase == v.BaseGuid && !x.Submitted && set.SetEquals(x.DocumentGuids));
                if (g == null)
                {
                    g = new DocumentGroupRecord { VehicleBase = v.BaseGuid, DocumentGuids = set.ToArray(), Created = DateTime.UtcNow };
                    _s.DocumentGroups.Add(g);
                }
                g.Submitted = true;
                Note($"{v.Reg}: group of {set.Count} document(s) submitted");
                Jobs.CheckJobDelivered(_s, v);
            }
        }

        public SubmitResult SubmitDocument(Guid vehicleUid, string vehicleKey, Document2 document, string[] emailTo)
        {
            lock (_s.Sync)
            {
                var v = VehicleWithKey(vehicleUid, vehicleKey);
                if (document == null || document.Guid == Guid.Empty) throw Faults.Of<SubmissionFault>("No document");
                if (document.DataSet == null) throw Faults.General("Error dehydrating property value for MoDel.Server.Entities.Documents.Document.DataSet");
                var user = OptionalUser();
                if (!_s.Documents.TryGetValue(document.Guid, out var rec))
                {
                    if (!_s.Forms.ContainsKey(document.FormId)) throw new FaultException<SubmissionFault>(new SubmissionFault { Message = $"Unknown form {document.FormId}" }, new FaultReason("Unknown form"));
                    rec = new DocumentRecord
                    {
                        Guid = document.Guid,
                        FormId = document.FormId,
                        ProfileId = document.ProfileId,
                        VehicleBase = v.BaseGuid,
                        VehicleUid = v.Data.UniqueId,
                        Key = ServerState.RandomHex(24),
                    };
                    _s.Documents[rec.Guid] = rec;
                }
                else
                {
                    if (rec.VehicleBase != v.BaseGuid)
                        throw new FaultException<SubmissionFault>(new SubmissionFault { Message = "The document belongs to another job" }, new FaultReason("Wrong job"));
                    if (!string.IsNullOrEmpty(document.SecurityKey) && document.SecurityKey != rec.Key)
                        throw new FaultException<SubmissionFault>(new SubmissionFault { Message = "The document's key does not match" }, new FaultReason("Wrong key"));
                    if (rec.Status >= DocumentStatus.Received && rec.Submitted != null)
                    {
                        Note($"document {rec.Guid} was already sent ({rec.Status})");
                        return new SubmitResult { Key = rec.Key, Status = SubmitStatus.AlreadySent };
                    }
                }

                var rejected = v.Status == VehicleStatus.Cancelled || v.Status == VehicleStatus.Aborted;
                var stored = ServerState.Clone(document);
                stored.SecurityKey = rec.Key;
                stored.SubmittedAt = DateTime.UtcNow;
                stored.IsRejected = rejected;
                rec.Submitted = stored;
                rec.SubmittedAt = stored.SubmittedAt;
                rec.SubmittedBy = user?.Guid;
                rec.EmailTo = emailTo?.Select(e => e?.Trim()).Where(e => !string.IsNullOrEmpty(e)).ToArray();
                rec.Expected.Clear();
                foreach (var kv in Jobs.PicturesOf(stored)) rec.Expected[kv.Key] = kv.Value;
                rec.Status = rec.AllPicturesIn ? DocumentStatus.Received : DocumentStatus.SubmittedWithoutPictures;
                var fields = stored.DataSet.Count;
                Note($"{v.Reg}: document {rec.Guid} (form {rec.FormId}) kept with {fields} field value(s), {rec.Expected.Count} picture(s) expected → {rec.Status}{(rejected ? ", rejected" : "")}{(rec.EmailTo?.Length > 0 ? ", e-mail to " + string.Join(", ", rec.EmailTo) : "")}");
                return new SubmitResult { Key = rec.Key, Status = rejected ? SubmitStatus.Rejected : SubmitStatus.Ok };
            }
        }

        private DocumentRecord DocumentWithKey(Guid documentUid, string documentKey)
        {
            if (!_s.Documents.TryGetValue(documentUid, out var d)) throw Faults.General($"No document {documentUid}");
            if (!string.Equals(d.Key, documentKey, StringComparison.Ordinal)) throw Faults.General("The document's key does not match");
            return d;
        }

        /// <summary>Each call moves a submitted document on one step once all its pictures are in: Received → Confirmed → Complete.</summary>
        public DocumentStatus GetDocumentStatus(Guid documentUid, string documentKey)
        {
            lock (_s.Sync)
            {
                if (!_s.Documents.TryGetValue(documentUid, out var d)) return DocumentStatus.Unknown;
                DocumentWithKey(documentUid, documentKey);
                if (d.Submitted == null) return d.Status;
                var before = d.Status;
                if (d.AllPicturesIn)
                {
                    if (d.Status == DocumentStatus.SubmittedWithoutPictures) d.Status = DocumentStatus.Received;
                    else if (d.Status == DocumentStatus.Received) d.Status = DocumentStatus.Confirmed;
                    else if (d.Status == DocumentStatus.Confirmed)
                    {
                        d.Status = DocumentStatus.Complete;
                        _server.DocumentCompleted(d);
                    }
                }
                if (before != d.Status) Note($"document {d.Guid}: {before} → {d.Status}");
                return d.Status;
            }
        }

        public Guid[] GetUnsubmittedBinaries(DocumentBinaryType binaryType, Guid documentUid, string documentKey)
        {
            lock (_s.Sync)
            {
                var d = DocumentWithKey(documentUid, documentKey);
                var missing = d.Expected.Where(kv => kv.Value == binaryType && !d.Uploaded.ContainsKey(kv.Key)).Select(kv => kv.Key).ToArray();
                if (missing.Length > 0) Note($"document {d.Guid}: {missing.Length} {binaryType} picture(s) still to upload");
                return missing;
            }
        }

        // ================================================================ push requests, messages, devices

        public void UpdateFcmDeviceRegistration(string deviceNo, string token, PDAClientOSType osType, string userName)
        {
            lock (_s.Sync)
            {
                if (string.IsNullOrWhiteSpace(deviceNo)) throw Faults.General("No device number");
                _s.Devices[deviceNo] = new DeviceRecord { DeviceNo = deviceNo, FcmToken = token, OsType = osType, UserName = userName, Updated = DateTime.UtcNow };
                Note($"device {deviceNo} ({osType}) of {userName ?? "-"} has FCM token {Short(token)}");
            }
        }

        private static string Short(string s) => s == null ? "-" : s.Length <= 12 ? s : s.Substring(0, 12) + "…";

        public DevicePushRequestInfo[] GetPushRequests(string deviceNo, PDAClientOSType osType, string[] requestNames)
        {
            lock (_s.Sync)
            {
                var list = _s.PushRequests.Where(p => !p.Read && p.DeviceNo != null && string.Equals(p.DeviceNo, deviceNo, StringComparison.OrdinalIgnoreCase)
                                                     && (requestNames == null || requestNames.Length == 0 || requestNames.Contains(p.Info.RequestName)))
                    .Select(p => p.Info).ToArray();
                if (list.Length > 0) Note($"{list.Length} request(s) for device {deviceNo}");
                return ServerState.Clone(list);
            }
        }

        public DevicePushRequestInfo[] GetPushRequestsForUser(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid)
        {
            lock (_s.Sync)
            {
                var user = RequireUser();
                var since = startDate.HasValue ? DateTime.SpecifyKind(startDate.Value, DateTimeKind.Utc) : (DateTime?)null;
                var list = _s.PushRequests.Where(p => !p.Read && p.UserGuid == user.Guid
                                                     && (requestNames == null || requestNames.Length == 0 || requestNames.Contains(p.Info.RequestName))
                                                     && (since == null || p.Info.Created >= since)
                                                     && (jobGuid == null || jobGuid == Guid.Empty || p.Info.Attachment?.Guid == jobGuid))
                    .OrderBy(p => p.Info.Created).Select(p => p.Info).ToArray();
                Note($"{list.Length} request(s) for {user.Username}" + (list.Length > 0 ? ": " + string.Join(", ", list.Select(r => r.RequestName)) : ""));
                return ServerState.Clone(list);
            }
        }

        /// <summary>Device requests (diagnostics) may be marked read without a session; a user's need theirs.</summary>
        public void NotifyNotificationsRead(Guid[] notificationIds)
        {
            lock (_s.Sync)
            {
                var user = OptionalUser();
                var ids = new HashSet<Guid>(notificationIds ?? Array.Empty<Guid>());
                var n = 0;
                var foreign = false;
                foreach (var p in _s.PushRequests.Where(p => ids.Contains(p.Info.Guid)))
                {
                    if (p.DeviceNo == null && (user == null || p.UserGuid != user.Guid)) { foreign = true; continue; }
                    if (!p.Read) n++;
                    p.Read = true;
                }
                Note($"{n} request(s) read{(user != null ? " by " + user.Username : "")}");
                if (foreign && user == null) RequireUser();
            }
        }

        public MobileMessageView[] GetMessages(Guid? vehicleGuid, DateTime? afterDate)
        {
            lock (_s.Sync)
            {
                var user = RequireUser();
                var bases = new HashSet<Guid>();
                if (vehicleGuid.HasValue)
                {
                    var v = _s.VehicleByGuid(vehicleGuid.Value);
                    if (v != null) bases.Add(v.BaseGuid);
                }
                else
                {
                    foreach (var v in _s.Vehicles.Where(v => v.AssignedTo == user.Guid || v.DownloadedBy.Contains(user.Guid))) bases.Add(v.BaseGuid);
                }
                // The app sends the date part of its newest message, so a day more is given back.
                var since = afterDate?.AddDays(-1);
                var list = _s.Messages.Where(m => m.VehicleGuid.HasValue && bases.Contains(m.VehicleGuid.Value) && (since == null || m.CreatedAt >= since))
                    .OrderBy(m => m.CreatedAt).ToArray();
                Note($"{list.Length} message(s)");
                return ServerState.Clone(list);
            }
        }

        public MobileMessageView SendMessage(string message, Guid vehicleGuid)
        {
            lock (_s.Sync)
            {
                var user = RequireUser();
                if (string.IsNullOrWhiteSpace(message)) throw Faults.General("Empty message");
                var v = _s.VehicleByGuid(vehicleGuid) ?? throw Faults.General($"No job with id {vehicleGuid}");
                var m = new MobileMessageView
                {
                    Guid = Guid.NewGuid(),
                    VehicleGuid = v.BaseGuid,
                    Message = message,
                    DriverGuid = user.Guid,
                    DriverName = _s.DriverName(user),
                    CreatedAt = DateTime.UtcNow,
                };
                _s.Messages.Add(m);
                _server.Log($"    [message to the office about {v.Reg}] {user.Username}: {message}");
                return ServerState.Clone(m);
            }
        }

        public void AddDeviceActivity(DeviceActivity deviceActivity)
        {
            lock (_s.Sync)
            {
                var user = RequireUser();
                if (deviceActivity == null) return;
                _s.DeviceActivities.Add(deviceActivity);
                Note($"{deviceActivity.ActivityType} by {deviceActivity.DriverName ?? user.Username} on {deviceActivity.DeviceNo}: {deviceActivity.RegNo} {deviceActivity.OrderNo}");
            }
        }

        public bool AddMultipleCheckInOut(Guid mobileUserGuid, Dictionary<Guid, CheckInOut[]> actions)
        {
            lock (_s.Sync)
            {
                var user = RequireUser();
                if (mobileUserGuid != user.Guid) throw Faults.Security("InvalidGuid");
                var n = 0;
                foreach (var kv in actions ?? new Dictionary<Guid, CheckInOut[]>())
                {
                    var v = _s.VehicleByGuid(kv.Key);
                    foreach (var a in kv.Value ?? Array.Empty<CheckInOut>())
                    {
                        _s.CheckInOuts.Add((user.Guid, kv.Key, a));
                        n++;
                        Note($"{a.Action} {v?.Reg ?? kv.Key.ToString()} at '{a.Location}', mileage {a.Mileage}");
                    }
                }
                return true;
            }
        }

        public string GetMobileAppLatestVersion()
        {
            lock (_s.Sync) return _s.LatestAppVersion;
        }

        public string GetLatestVersion()
        {
            lock (_s.Sync) return _s.LatestAppVersion;
        }

        public void Ping()
        {
        }

        // ================================================================ users

        private static void ValidateUserData(MobileUserView user)
        {
            if (user == null) throw Faults.Security("InvalidUsername");
            if (string.IsNullOrWhiteSpace(user.Username) || user.Username.Trim().Length < 3 || user.Username.Any(char.IsWhiteSpace))
                throw Faults.Security("InvalidUsername");
            if (string.IsNullOrWhiteSpace(user.Email) || !EmailRegex.IsMatch(user.Email.Trim())) throw Faults.Security("InvalidEmail");
            if (string.IsNullOrWhiteSpace(user.FirstName)) throw Faults.Security("InvalidFirstName");
            if (string.IsNullOrWhiteSpace(user.LastName)) throw Faults.Security("InvalidLastName");
        }

        public MobileUserView AuthenticateUser(string username, string password, string cultureName, PDAClientOSType osType, string osDescription)
        {
            lock (_s.Sync)
            {
                var user = _s.UserByName(username);
                if (user == null)
                {
                    Note($"unknown user '{username}' → InvalidUsernameOrPassword");
                    throw Faults.Security("InvalidUsernameOrPassword");
                }
                if (user.LockedByAdmin) throw Faults.Security("UserLockedByAdmin");
                if (user.View.IsLocked) throw Faults.Security("UserLocked");
                if (!ServerState.CheckPassword(user, password))
                {
                    user.View.FailedPasswords++;
                    user.View.LastFailedLogin = DateTime.UtcNow;
                    if (user.View.FailedPasswords >= MoDelServer.MaxFailedPasswords)
                    {
                        user.View.IsLocked = true;
                        user.View.LockReason = "Too many wrong passwords";
                        user.View.LastLockoutDate = DateTime.UtcNow;
                        Note($"{user.Username}: wrong password ({user.View.FailedPasswords}) → locked, PasswordAttemptLimitExceeded");
                        throw Faults.Security("PasswordAttemptLimitExceeded");
                    }
                    Note($"{user.Username}: wrong password ({user.View.FailedPasswords}) → InvalidUsernameOrPassword");
                    throw Faults.Security("InvalidUsernameOrPassword");
                }
                user.View.FailedPasswords = 0;
                if (!user.Activated)
                {
                    Note($"{user.Username}: not activated → UserNotActivated");
                    throw Faults.Security("UserNotActivated");
                }
                var session = new SessionRecord { Id = Guid.NewGuid(), UserGuid = user.Guid, Created = DateTime.UtcNow, OsType = osType };
                _s.Sessions[session.Id] = session;
                user.View.LastLogin = DateTime.UtcNow;
                user.View.LastAccessed = DateTime.UtcNow;
                if (!string.IsNullOrWhiteSpace(cultureName)) user.View.CultureName = cultureName;
                Note($"{user.Username} logged in ({osType}, {osDescription}); session {session.Id}");
                return _s.ViewOf(user, session.Id);
            }
        }

        public bool CheckIsUsernameAvailable(string username)
        {
            lock (_s.Sync)
            {
                if (string.IsNullOrWhiteSpace(username)) throw Faults.Security("InvalidUsername");
                var free = _s.UserByName(username) == null;
                Note($"'{username}' {(free ? "is free" : "is taken")}");
                return free;
            }
        }

        public MobileUserView CreateUser(MobileUserView user, string password)
        {
            lock (_s.Sync)
            {
                ValidateUserData(user);
                if (_s.UserByName(user.Username) != null) throw Faults.Security("UsernameExists");
                if (string.IsNullOrEmpty(password)) throw Faults.General("A password is needed");
                var username = user.Username.Trim();
                var rec = new UserRecord
                {
                    View = new MobileUserView
                    {
                        Id = _s.NextUserId(),
                        Username = username,
                        FirstName = user.FirstName?.Trim(),
                        LastName = user.LastName?.Trim(),
                        Email = user.Email?.Trim(),
                        Telephone = user.Telephone?.Trim(),
                        CultureName = user.CultureName,
                        AgreeToTerms = user.AgreeToTerms,
                        AccountId = user.AccountId,
                        Guid = Guid.NewGuid(),
                        Created = DateTime.UtcNow,
                        SecHash = ServerState.RandomHex(32),
                        SecurityKey = ServerState.RandomHex(24),
                        PublicToken = ServerState.RandomHex(12).ToUpperInvariant(),
                    },
                    Activated = false,
                    Settings = new DriverSettings { JobNotificationDisplayNotifications = true, JobNotificationEnableSound = true, JobNotificationShowPopup = true },
                };
                _s.SetPassword(rec, password);
                _s.Users.Add(rec);
                Note($"user {username} created ({rec.Guid}), not activated yet");
                return _s.ViewOf(rec);
            }
        }

        private void SendConfirmCode(UserRecord user)
        {
            user.ConfirmCode = ServerState.NewCode();
            _server.Send("e-mail", user.View.Email, $"{user.Username}: your MoDel confirmation code is {user.ConfirmCode}", user.ConfirmCode, user.Username);
        }

        public void RequestPasswordConfirmationCode(Guid userGuid, string cultureName)
        {
            lock (_s.Sync)
            {
                var user = _s.UserByGuid(userGuid) ?? throw Faults.Security("UserNotExists");
                SendConfirmCode(user);
            }
        }

        public void RequestPasswordConfirmationCodeForUsername(string username, string cultureName)
        {
            lock (_s.Sync)
            {
                var user = _s.UserByName(username) ?? throw Faults.Security("UserNotExists");
                SendConfirmCode(user);
            }
        }

        private void Activate(UserRecord user, string code)
        {
            if (user.ConfirmCode == null || !string.Equals(user.ConfirmCode, code?.Trim(), StringComparison.Ordinal))
            {
                Note($"{user.Username}: wrong confirmation code → InvalidPasswordConfirmCode");
                throw Faults.Security("InvalidPasswordConfirmCode");
            }
            user.ConfirmCode = null;
            user.Activated = true;
            user.View.IsEnabled = true;
            Note($"{user.Username} activated");
        }

        public void ValidatePasswordConfirmCode(Guid userGuid, string pinCode)
        {
            lock (_s.Sync)
            {
                var user = _s.UserByGuid(userGuid) ?? throw Faults.Security("UserNotExists");
                Activate(user, pinCode);
            }
        }

        public void ActivateUser(string username, string confirmationCode)
        {
            lock (_s.Sync)
            {
                var user = _s.UserByName(username) ?? throw Faults.Security("UserNotExists");
                Activate(user, confirmationCode);
            }
        }

        public void RequestResetCode(string email, string username, string cultureName)
        {
            lock (_s.Sync)
            {
                var user = _s.UserByName(username);
                if (user == null || !string.Equals(user.View.Email?.Trim(), email?.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    Note($"no user '{username}' with e-mail '{email}' → UserNotExists");
                    throw Faults.Security("UserNotExists");
                }
                user.ResetCode = ServerState.NewCode();
                _server.Send("e-mail", user.View.Email, $"{user.Username}: your MoDel password reset code is {user.ResetCode}", user.ResetCode, user.Username);
            }
        }

        private UserRecord UserWithResetCode(string username, string resetCode)
        {
            var user = _s.UserByName(username) ?? throw Faults.Security("UserNotExists");
            if (user.ResetCode == null || !string.Equals(user.ResetCode, resetCode?.Trim(), StringComparison.Ordinal))
            {
                Note($"{user.Username}: wrong reset code → InvalidResetCode");
                throw Faults.Security("InvalidResetCode");
            }
            return user;
        }

        public void ValidateResetCode(string username, string resetCode)
        {
            lock (_s.Sync) UserWithResetCode(username, resetCode);
        }

        public void ChangePassword(string username, string resetCode, string newPassword)
        {
            lock (_s.Sync)
            {
                var user = UserWithResetCode(username, resetCode);
                if (string.IsNullOrEmpty(newPassword)) throw Faults.Security("InvalidResetCode");
                _s.SetPassword(user, newPassword);
                user.ResetCode = null;
                user.View.IsLocked = false;
                user.View.FailedPasswords = 0;
                Note($"{user.Username}: password changed");
            }
        }

        public void SendUsernameSMS(string firstName, string lastName, string phoneNumber, string email)
        {
            lock (_s.Sync)
            {
                static string Digits(string s) => new string((s ?? "").Where(char.IsDigit).ToArray()).TrimStart('0');
                var phone = Digits(phoneNumber);
                var user = _s.Users.FirstOrDefault(u =>
                    string.Equals(u.View.Email?.Trim(), email?.Trim(), StringComparison.OrdinalIgnoreCase)
                    && string.Equals(u.View.FirstName?.Trim(), firstName?.Trim(), StringComparison.OrdinalIgnoreCase)
                    && string.Equals(u.View.LastName?.Trim(), lastName?.Trim(), StringComparison.OrdinalIgnoreCase)
                    && (phone.Length == 0 || Digits(u.View.Telephone).EndsWith(phone) || phone.EndsWith(Digits(u.View.Telephone))));
                if (user == null)
                {
                    Note("no driver with those details → UserNotExists");
                    throw Faults.Security("UserNotExists");
                }
                _server.Send("SMS", user.View.Telephone ?? phoneNumber, $"Your MoDel username is {user.Username}", user.Username, user.Username);
            }
        }

        public MobileUserView UpdateUser(MobileUserView user)
        {
            lock (_s.Sync)
            {
                var me = RequireUser();
                if (user == null) throw Faults.Security("InvalidGuid");
                if (user.Guid != Guid.Empty && user.Guid != me.Guid) throw Faults.Security("InvalidGuid");
                ValidateUserData(new MobileUserView
                {
                    Username = string.IsNullOrWhiteSpace(user.Username) ? me.Username : user.Username,
                    Email = user.Email, FirstName = user.FirstName, LastName = user.LastName,
                });
                if (!string.IsNullOrWhiteSpace(user.Username) && !string.Equals(user.Username.Trim(), me.Username, StringComparison.OrdinalIgnoreCase))
                {
                    if (_s.UserByName(user.Username) != null) throw Faults.Security("UsernameAlreadyTaken");
                    me.View.Username = user.Username.Trim();
                }
                me.View.FirstName = user.FirstName?.Trim();
                me.View.LastName = user.LastName?.Trim();
                me.View.Email = user.Email?.Trim();
                me.View.Telephone = user.Telephone?.Trim();
                if (user.PhotoGuid.HasValue) me.View.PhotoGuid = user.PhotoGuid;
                if (!string.IsNullOrWhiteSpace(user.CultureName)) me.View.CultureName = user.CultureName;
                if (user.AgreeToTerms.HasValue) me.View.AgreeToTerms = user.AgreeToTerms;
                me.View.Modified = DateTime.UtcNow;
                Note($"{me.Username} updated: {me.View.FirstName} {me.View.LastName}, {me.View.Email}, {me.View.Telephone}, photo {me.View.PhotoGuid?.ToString() ?? "-"}");
                var token = _server.SessionTokenOf(_ctx);
                return _s.ViewOf(me, Guid.TryParse(token, out var sid) ? sid : (Guid?)null);
            }
        }

        public void SaveDriverSettings(DriverSettings settings)
        {
            lock (_s.Sync)
            {
                var me = RequireUser();
                if (settings == null) return;
                me.Settings = ServerState.Clone(settings);
                Note($"{me.Username}: notifications {settings.JobNotificationDisplayNotifications}, sound {settings.JobNotificationEnableSound}, popup {settings.JobNotificationShowPopup}");
            }
        }

        public void NotifyUserDataConfirmed()
        {
            lock (_s.Sync)
            {
                var me = RequireUser();
                me.DataConfirmed = true;
                Note($"{me.Username} confirmed their details");
            }
        }

        public bool DeleteMobileUser(string email)
        {
            lock (_s.Sync)
            {
                var me = RequireUser();
                if (!string.Equals(me.View.Email?.Trim(), email?.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    Note($"{me.Username}: e-mail '{email}' is not theirs, not deleted");
                    return false;
                }
                _s.Users.Remove(me);
                foreach (var sid in _s.Sessions.Where(kv => kv.Value.UserGuid == me.Guid).Select(kv => kv.Key).ToList()) _s.Sessions.Remove(sid);
                _s.PushRequests.RemoveAll(p => p.UserGuid == me.Guid);
                foreach (var v in _s.Vehicles)
                {
                    if (v.AssignedTo == me.Guid) v.AssignedTo = null;
                    v.DownloadedBy.Remove(me.Guid);
                }
                Note($"{me.Username} deleted their account");
                return true;
            }
        }
    }
}
