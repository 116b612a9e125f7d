// Stand-in for the company server on this machine: the commands its console reads (the office's side:
// push a job to a driver, update or remove a job, send a message, request diagnostics, set the latest app
// version) and the listings that show its state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Server
{
    internal static class Commands
    {
        public const string Help =
@"commands:
  push <username> <reg>              assign a job to a driver and push it to them (push_job)
  update <reg> [Member=value ...]    new version of a job, pushed to its drivers (push_job_update),
                                     e.g. update AB12CDE Notes=""Call before arrival"" Color=Blue
  remove <reg> [reason]              remove a job from its drivers (remove_job); reason: unassigned
                                     (default), reassigned, cancelled, aborted (the last two also
                                     make the job cancelled/aborted on the server)
  message <reg> <text>               message from the office about a job, pushed (send_message)
  diag <device|username>             ask a device (or a driver's devices) for diagnostics
  version <x.y[.z]>                  set the latest app version (update check)
  status <OK|OFFLINE|DATA LAYER ERROR>  what the broker's ServerStatus answers
  unlock <username>                  unlock a driver locked after wrong passwords
  users | jobs | docs | pushes | messages | devices | outbox | diagnostics    show the server's state
  help                               this text
  quit                               stop the server";

        public static string Run(MoDelServer server, string line)
        {
            var args = Split(line ?? "");
            if (args.Count == 0) return "";
            var cmd = args[0].ToLowerInvariant();
            var s = server.State;
            try
            {
                lock (s.Sync)
                {
                    switch (cmd)
                    {
                        case "help":
                        case "?":
                            return Help;
                        case "push":
                            if (args.Count < 3) return "error: push <username> <reg>";
                            return server.PushJob(args[1], args[2]);
                        case "update":
                        {
                            if (args.Count < 2) return "error: update <reg> [Member=value ...]";
                            var changes = new Dictionary<string, string>();
                            foreach (var a in args.Skip(2))
                            {
                                var i = a.IndexOf('=');
                                if (i <= 0) throw new ArgumentException($"'{a}' is not Member=value");
                                changes[a.Substring(0, i)] = a.Substring(i + 1);
                            }
                            return server.UpdateJob(args[1], changes);
                        }
                        case "remove":
                            if (args.Count < 2) return "error: remove <reg> [reason]";
                            return server.RemoveJob(args[1], args.Count > 2 ? args[2] : "unassigned");
                        case "message":
                        case "msg":
                            if (args.Count < 3) return "error: message <reg> <text>";
                            return server.SendMessage(args[1], RestOf(line, 2));
                        case "diag":
                            if (args.Count < 2) return "error: diag <device|username>";
                            return server.RequestDiagnostics(args[1]);
                        case "version":
                        {
                            if (args.Count < 2) return $"latest app version: {s.LatestAppVersion}";
                            server.LatestAppVersion = args[1];
                            return $"latest app version: {s.LatestAppVersion}";
                        }
                        case "status":
                        {
                            if (args.Count < 2) return $"server status: {s.ServerStatus}";
                            s.ServerStatus = RestOf(line, 1).ToUpperInvariant();
                            return $"server status: {s.ServerStatus}";
                        }
                        case "unlock":
                        {
                            if (args.Count < 2) return "error: unlock <username>";
                            var u = s.UserByName(args[1]) ?? throw new ArgumentException($"no driver '{args[1]}'");
                            u.View.IsLocked = false;
                            u.View.FailedPasswords = 0;
                            u.LockedByAdmin = false;
                            return $"{u.Username} unlocked";
                        }
                        case "users": return Users(s);
                        case "jobs": return JobsList(s);
                        case "docs": return Docs(s);
                        case "pushes": return Pushes(s);
                        case "messages": return Messages(s);
                        case "devices":
                            return s.Devices.Count == 0 ? "no devices registered" :
                                string.Join(Environment.NewLine, s.Devices.Values.Select(d => $"  {d.DeviceNo,-20} {d.OsType,-14} {d.UserName,-12} token {d.FcmToken}"));
                        case "diagnostics":
                            return s.Diagnostics.Count == 0 ? "no diagnostics received" :
                                string.Join(Environment.NewLine, s.Diagnostics.Select(d => $"  {d.Received.ToLocalTime():HH:mm:ss} {d.Guid}{d.Extension} device {d.DeviceId} user {d.UserGuid}, {d.Data.Length} bytes: {ZipEntries(d.Data)}"));
                        case "outbox":
                            return string.Join(Environment.NewLine, server.Outbox.Select(m => $"  {m.SentAt.ToLocalTime():HH:mm:ss} {m}"));
                        default:
                            return $"error: unknown command '{args[0]}' (help lists them)";
                    }
                }
            }
            catch (ArgumentException e)
            {
                return "error: " + e.Message;
            }
        }

        private static string ZipEntries(byte[] data)
        {
            try
            {
                using var zip = new System.IO.Compression.ZipArchive(new System.IO.MemoryStream(data));
                return string.Join(", ", zip.Entries.Select(e => $"{e.FullName} ({e.Length} bytes)"));
            }
            catch (System.IO.InvalidDataException)
            {
                return "not a zip";
            }
        }

        private static string Users(ServerState s)
        {
            var sb = new StringBuilder("drivers:");
            foreach (var u in s.Users)
            {
                var state = u.LockedByAdmin ? "locked by admin" : u.View.IsLocked ? "locked" : u.Activated ? "active" : "not activated";
                sb.Append($"{Environment.NewLine}  {u.Username,-12} {u.View.FirstName} {u.View.LastName} <{u.View.Email}> {u.View.Telephone} — {state}");
            }
            return sb.ToString();
        }

        private static string JobsList(ServerState s)
        {
            var sb = new StringBuilder("jobs:");
            foreach (var v in s.Vehicles)
            {
                var who = v.AssignedTo.HasValue ? "for " + s.UserByGuid(v.AssignedTo.Value)?.Username : "unassigned";
                var dl = v.DownloadedBy.Count > 0 ? ", on the phone of " + string.Join(", ", v.DownloadedBy.Select(g => s.UserByGuid(g)?.Username)) : "";
                sb.Append($"{Environment.NewLine}  {v.Reg,-9} PIN {v.Pin,-6} {v.Status,-9} {v.Data.Make} {v.Data.Model}, profile {v.Data.ProfileId}, due {v.Data.DateRequired?.ToString("yyyy-MM-dd") ?? "-"}, {who}{dl}");
            }
            return sb.ToString();
        }

        private static string Docs(ServerState s)
        {
            if (s.Documents.Count == 0) return "no documents issued yet";
            var sb = new StringBuilder("documents:");
            foreach (var d in s.Documents.Values)
            {
                var v = s.VehicleByGuid(d.VehicleBase);
                s.Forms.TryGetValue(d.FormId, out var f);
                sb.Append($"{Environment.NewLine}  {v?.Reg,-9} {f?.Name,-12} {d.Guid} {d.Status,-24} fields {d.Submitted?.DataSet?.Count ?? 0}, pictures {d.Uploaded.Count}/{d.Expected.Count}{(d.EmailTo?.Length > 0 ? ", e-mail to " + string.Join(", ", d.EmailTo) : "")}");
            }
            return sb.ToString();
        }

        private static string Pushes(ServerState s)
        {
            if (s.PushRequests.Count == 0) return "no push requests";
            return string.Join(Environment.NewLine, s.PushRequests.Select(p =>
            {
                var to = p.DeviceNo != null ? "device " + p.DeviceNo : s.UserByGuid(p.UserGuid ?? Guid.Empty)?.Username;
                var reg = (p.Info.Attachment as PushRequestJobAttachment)?.RegNo;
                return $"  #{p.Info.Id} {p.Info.RequestName,-19} {reg,-9} to {to,-14} {(p.Read ? "read" : "unread")} {p.Info.Created?.ToLocalTime():HH:mm:ss}";
            }));
        }

        private static string Messages(ServerState s)
        {
            if (s.Messages.Count == 0) return "no messages";
            return string.Join(Environment.NewLine, s.Messages.OrderBy(m => m.CreatedAt).Select(m =>
            {
                var v = m.VehicleGuid.HasValue ? s.VehicleByGuid(m.VehicleGuid.Value) : null;
                return $"  {m.CreatedAt.ToLocalTime():dd/MM HH:mm} {v?.Reg,-9} {m.DriverName ?? m.PortalUserName}: {m.Message}";
            }));
        }

        private static string RestOf(string line, int skipWords)
        {
            var rest = line.TrimStart();
            for (var i = 0; i < skipWords; i++)
            {
                var sp = rest.IndexOfAny(new[] { ' ', '\t' });
                rest = sp < 0 ? "" : rest.Substring(sp).TrimStart();
            }
            return rest.Trim().Trim('"');
        }

        /// <summary>Words, with "double quotes" keeping spaces (also inside Member="a b").</summary>
        private static List<string> Split(string line)
        {
            var result = new List<string>();
            var sb = new StringBuilder();
            var quoted = false;
            var any = false;
            foreach (var c in line)
            {
                if (c == '"') { quoted = !quoted; any = true; continue; }
                if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) { result.Add(sb.ToString()); sb.Clear(); any = false; }
                    continue;
                }
                sb.Append(c);
                any = true;
            }
            if (any) result.Add(sb.ToString());
            return result;
        }
    }
}
