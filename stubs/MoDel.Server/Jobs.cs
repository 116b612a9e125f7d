// Stand-in for the company server on this machine: the work on jobs that both the service operations and
// the console commands do — push requests to a driver or a device, job updates and removals, office
// messages, the documents issued for a job's forms and what a submitted document still lacks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Server
{
    internal static class Jobs
    {
        public static PushRequestJobAttachment AttachmentOf(VehicleRecord v) => new PushRequestJobAttachment
        {
            Guid = v.BaseGuid,
            BaseGuid = v.BaseGuid,
            RegNo = v.Reg,
            Make = v.Data.Make,
            Model = v.Data.Model,
            Specification = v.Data.Specification,
            VehicleType = v.Data.VehicleType,
            CollectionPostcode = v.Data.CollectionPostcode,
            DeliveryPostcode = v.Data.DeliveryTransactionPostCode,
            DeliveryTown = v.Data.DeliveryTransactionTown,
            RequiredDate = v.Data.DateRequired,
            DeliveryTimeOrder = v.Data.DeliveryTimeOrder,
            IsReturnVehicle = v.Data.IsReturnVehicle,
            LinkedVehicleGuid = v.Data.LinkedVehicleGuid,
            JobProfile = v.Data.JobProfile,
        };

        public static PushRecord AddJobPush(ServerState s, string requestName, UserRecord user, VehicleRecord v,
            Dictionary<string, string> data, DateTime? created = null)
        {
            data ??= new Dictionary<string, string>();
            data["reg_no"] = v.Reg;
            var rec = new PushRecord
            {
                UserGuid = user.Guid,
                Info = new DevicePushRequestInfo
                {
                    Id = s.NextPushId(),
                    Guid = Guid.NewGuid(),
                    RequestName = requestName,
                    RequestData = JsonSerializer.Serialize(data),
                    Created = created ?? DateTime.UtcNow,
                    Attachment = AttachmentOf(v),
                },
            };
            s.PushRequests.Add(rec);
            return rec;
        }

        /// <summary>Users who should hear about a job: the driver it is assigned to and those who downloaded it.</summary>
        public static List<UserRecord> Interested(ServerState s, VehicleRecord v)
        {
            var guids = new HashSet<Guid>(v.DownloadedBy);
            if (v.AssignedTo.HasValue) guids.Add(v.AssignedTo.Value);
            return guids.Select(s.UserByGuid).Where(u => u != null).ToList();
        }

        public static PushRecord PushJob(ServerState s, UserRecord user, VehicleRecord v)
        {
            v.AssignedTo = user.Guid;
            v.Data.DriverFullName = s.DriverName(user);
            v.Data.DriverEmail = user.View.Email;
            return AddJobPush(s, "push_job", user, v, new Dictionary<string, string>
            {
                ["title"] = "New job",
                ["body"] = $"Job {v.Reg} has been assigned to you",
            });
        }

        /// <summary>
        /// A new version of the job: new id and unique id, the same base id; the old unique id keeps
        /// finding it. Everyone interested gets a "push_job_update".
        /// </summary>
        public static List<PushRecord> UpdateJob(ServerState s, VehicleRecord v, IDictionary<string, string> changes)
        {
            var data = ServerState.Clone(v.Data);
            v.OldUniqueIds.Add(v.Data.UniqueId);
            data.Id = s.NextVehicleId();
            data.UniqueId = Guid.NewGuid();
            data.BaseUniqueId = v.BaseGuid;
            foreach (var kv in changes ?? new Dictionary<string, string>())
            {
                var p = typeof(Vehicle2).GetProperty(kv.Key, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if (p == null || !p.CanWrite) throw new ArgumentException($"Vehicle2 has no member '{kv.Key}'");
                var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object val = kv.Value;
                if (t.IsEnum) val = Enum.Parse(t, kv.Value, true);
                else if (t == typeof(DateTime)) val = DateTime.Parse(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
                else if (t != typeof(string)) val = Convert.ChangeType(kv.Value, t, System.Globalization.CultureInfo.InvariantCulture);
                p.SetValue(data, val);
            }
            v.Data = data;
            return Interested(s, v).Select(u => AddJobPush(s, "push_job_update", u, v, new Dictionary<string, string>
            {
                ["title"] = "Job updated",
                ["body"] = $"Job {v.Reg} has been updated",
            })).ToList();
        }

        /// <summary>reason: cancelled, aborted, unassigned or reassigned.</summary>
        public static List<PushRecord> RemoveJob(ServerState s, VehicleRecord v, string reason)
        {
            reason = string.IsNullOrWhiteSpace(reason) ? "unassigned" : reason.Trim().ToLowerInvariant();
            var users = Interested(s, v);
            switch (reason)
            {
                case "cancelled": v.Status = VehicleStatus.Cancelled; break;
                case "aborted": v.Status = VehicleStatus.Aborted; break;
            }
            v.AssignedTo = null;
            v.DownloadedBy.Clear();
            // Unread pushes of the job are withdrawn.
            s.PushRequests.RemoveAll(p => !p.Read && p.Info.Attachment?.Guid == v.BaseGuid && p.Info.RequestName != "remove_job");
            return users.Select(u => AddJobPush(s, "remove_job", u, v, new Dictionary<string, string>
            {
                ["job_remove_reason"] = "v4_job_remove_reason_" + reason,
                ["title"] = "Job removed",
                ["body"] = $"Job {v.Reg} has been removed",
            })).ToList();
        }

        public static (MobileMessageView message, List<PushRecord> pushes) OfficeMessage(ServerState s, VehicleRecord v, string text, string from = "Office")
        {
            var m = new MobileMessageView
            {
                Guid = Guid.NewGuid(),
                VehicleGuid = v.BaseGuid,
                Message = text,
                PortalUserGuid = ServerState.GuidFrom("portal:" + from),
                PortalUserName = from,
                CreatedAt = DateTime.UtcNow,
            };
            s.Messages.Add(m);
            var pushes = Interested(s, v).Select(u =>
            {
                var rec = AddJobPush(s, "send_message", u, v, new Dictionary<string, string> { ["title"] = "New message", ["body"] = text });
                rec.Info.Attachment = new PushRequestAttachment { Guid = v.BaseGuid };
                return rec;
            }).ToList();
            return (m, pushes);
        }

        public static PushRecord RequestDiagnostics(ServerState s, string deviceNo)
        {
            var rec = new PushRecord
            {
                DeviceNo = deviceNo,
                Info = new DevicePushRequestInfo
                {
                    Id = s.NextPushId(),
                    Guid = Guid.NewGuid(),
                    RequestName = "request_diagnostics",
                    RequestData = JsonSerializer.Serialize(new Dictionary<string, string> { ["title"] = "Diagnostics requested" }),
                    Created = DateTime.UtcNow,
                },
            };
            s.PushRequests.Add(rec);
            return rec;
        }

        // ---------------------------------------------------------------- documents

        /// <summary>
        /// The documents of a job for one form: issued once per job and form (an embedded form, such as a
        /// repeater's template, has none), with the repeater values the server knows prefilled.
        /// </summary>
        public static List<DocumentRecord> DocumentsFor(ServerState s, VehicleRecord v, Form2 form, long profileId)
        {
            if (form.IsEmbedded) return new List<DocumentRecord>();
            var docs = s.Documents.Values.Where(d => d.VehicleBase == v.BaseGuid && d.FormId == form.Id).ToList();
            if (docs.Count > 0) return docs;

            s.Profiles.TryGetValue(profileId, out var profile);
            var sequence = profile?.FormIds == null ? 0 : Array.IndexOf(profile.FormIds, form.Id);
            var isExpenses = string.Equals(form.TypeName, "EXPENSES", StringComparison.OrdinalIgnoreCase);
            var dataSet = new DocumentDataSet2();
            foreach (var sec in form.Sections ?? Array.Empty<FormSection2>())
            {
                foreach (var c in sec.Controls ?? Array.Empty<FormControl2>())
                {
                    if (c.Type == FormControlType.Repeater)
                    {
                        var rows = (v.Data.VehicleOptions ?? Array.Empty<VehicleOption2>()).Select(o => new DocumentDataSet2
                        {
                            ["Description"] = new StringFieldValue2 { Value = o.Name },
                            ["Comments"] = new StringFieldValue2 { Value = "" },
                        }).ToArray();
                        dataSet[$"{form.Name}.{sec.Name}.{c.Name}"] = new RepeaterFieldValue2 { Value = rows };
                    }
                }
            }
            var rec = new DocumentRecord
            {
                Guid = Guid.NewGuid(),
                FormId = form.Id,
                ProfileId = profileId,
                VehicleBase = v.BaseGuid,
                VehicleUid = v.Data.UniqueId,
                Key = ServerState.RandomHex(24),
            };
            rec.Issued = new Document2
            {
                Guid = rec.Guid,
                FormId = form.Id,
                ProfileId = profileId,
                VehicleId = v.Data.Id,
                VehicleUid = v.Data.UniqueId,
                Sequence = Math.Max(0, sequence),
                IsMandatory = !isExpenses && (profile?.AllFormsRequired ?? true),
                Status = DocumentStatus.New,
                DataSet = dataSet,
                Pictures = Array.Empty<PictureFieldValue2>(),
                FormControlPictures = Array.Empty<PictureFieldValue2>(),
                NestedPictures = Array.Empty<PictureFieldValue2>(),
                Notes = Array.Empty<NoteFieldValue2>(),
                FlatCars = Array.Empty<FlatCarRecord>(),
                SecurityKey = rec.Key,
                DeliveryDriverName = v.Data.DriverFullName,
            };
            s.Documents[rec.Guid] = rec;
            return new List<DocumentRecord> { rec };
        }

        /// <summary>Every picture a submitted document names, by the binary type the app uploads it as.</summary>
        public static Dictionary<Guid, DocumentBinaryType> PicturesOf(Document2 d)
        {
            var result = new Dictionary<Guid, DocumentBinaryType>();
            void Add(Guid? g, DocumentBinaryType t)
            {
                if (g.HasValue && g.Value != Guid.Empty && !result.ContainsKey(g.Value)) result[g.Value] = t;
            }
            void Walk(IDictionary<string, FieldValueBase2> set)
            {
                if (set == null) return;
                foreach (var fv in set.Values)
                {
                    switch (fv)
                    {
                        case PictureFieldValue2 p: Add(p.Guid, DocumentBinaryType.Picture); break;
                        case CameraResponseFieldValue2 c: Add(c.PhotoGuid, DocumentBinaryType.Picture); break;
                        case DamageFieldValue2 dm:
                            foreach (var p in dm.Pictures ?? Array.Empty<PictureFieldValue2>()) Add(p.Guid, DocumentBinaryType.DamagePicture);
                            break;
                        case RepeaterFieldValue2 r:
                            foreach (var row in r.Value ?? Array.Empty<DocumentDataSet2>()) Walk(row);
                            break;
                    }
                }
            }
            foreach (var p in d.Pictures ?? Array.Empty<PictureFieldValue2>()) Add(p.Guid, DocumentBinaryType.Picture);
            foreach (var p in d.FormControlPictures ?? Array.Empty<PictureFieldValue2>()) Add(p.Guid, DocumentBinaryType.Picture);
            foreach (var p in d.NestedPictures ?? Array.Empty<PictureFieldValue2>()) Add(p.Guid, DocumentBinaryType.Picture);
            foreach (var fc in d.FlatCars ?? Array.Empty<FlatCarRecord>())
                foreach (var dm in fc?.Damages ?? Array.Empty<DamageFieldValue2>())
                    foreach (var p in dm?.Pictures ?? Array.Empty<PictureFieldValue2>()) Add(p.Guid, DocumentBinaryType.DamagePicture);
            Walk(d.DataSet);
            return result;
        }

        /// <summary>When every document of a submitted group is complete, the job is delivered.</summary>
        public static bool CheckJobDelivered(ServerState s, VehicleRecord v)
        {
            var groups = s.DocumentGroups.Where(g => g.VehicleBase == v.BaseGuid && g.Submitted).ToList();
            if (groups.Count == 0) return false;
            var guids = groups.SelectMany(g => g.DocumentGuids ?? Array.Empty<Guid>()).Distinct().ToList();
            if (guids.Count == 0) return false;
            var all = guids.All(g => s.Documents.TryGetValue(g, out var d) && d.Status == DocumentStatus.Complete);
            if (all && v.Status == VehicleStatus.Active)
            {
                v.Status = VehicleStatus.Delivered;
                return true;
            }
            return false;
        }
    }
}
