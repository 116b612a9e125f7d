// Stand-in for the company server on this machine: reads seed.json into the server's state. Profiles, forms,
// flat cars, selectors and damage trees are written in the seed in the shape of the www data contracts
// (PascalCase members, enums by name, "$type" naming the derived contract of a control configuration or a
// field value); users, vehicles, translations, ordering, messages and push requests have a small seed shape.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using MoDel.Server.Entities.MobileMembership;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Server
{
    internal sealed class SeedFile
    {
        public string LatestAppVersion { get; set; }
        public long DefaultExpensesFormId { get; set; }
        public List<SeedUser> Users { get; set; } = new List<SeedUser>();
        public List<Profile2> Profiles { get; set; } = new List<Profile2>();
        public List<Form2> Forms { get; set; } = new List<Form2>();
        public List<SeedFormOrder> AccountFormOrdering { get; set; } = new List<SeedFormOrder>();
        public List<FlatCarOverall2> FlatCars { get; set; } = new List<FlatCarOverall2>();
        public Dictionary<string, List<FlatCarSelector2>> FlatCarSelectors { get; set; } = new Dictionary<string, List<FlatCarSelector2>>();
        public List<DamageTree2> DamageTrees { get; set; } = new List<DamageTree2>();
        public List<SeedTranslation> Translations { get; set; } = new List<SeedTranslation>();
        public List<SeedVehicle> Vehicles { get; set; } = new List<SeedVehicle>();
        public List<SeedMessage> Messages { get; set; } = new List<SeedMessage>();
        public List<SeedPush> PushRequests { get; set; } = new List<SeedPush>();
    }

    internal sealed class SeedUser
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
        public string CultureName { get; set; } = "en-GB";
        public long? AccountId { get; set; }
        public bool Activated { get; set; } = true;
        public bool LockedByAdmin { get; set; }
        public string AgentFullName { get; set; }
    }

    internal sealed class SeedFormOrder
    {
        public long ProfileId { get; set; }
        public string FormType { get; set; }
        public int FormOrder { get; set; }
        public bool IsFinal { get; set; }
    }

    internal sealed class SeedTranslation
    {
        public string Section { get; set; }
        public string Key { get; set; }
        /// <summary>Language (e.g. "en-GB") to text.</summary>
        public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();
    }

    internal sealed class SeedVehicle
    {
        public string Pin { get; set; }
        public string Status { get; set; } = "Active";
        public string AssignedTo { get; set; }
        /// <summary>Days from the server's start to the required (delivery) date: 0 = today.</summary>
        public int? RequiredInDays { get; set; }
        public Vehicle2 Vehicle { get; set; }
    }

    internal sealed class SeedMessage
    {
        public string Reg { get; set; }
        /// <summary>A driver's username, or any other name for the office (portal) side.</summary>
        public string From { get; set; }
        public string Text { get; set; }
        public int MinutesAgo { get; set; }
    }

    internal sealed class SeedPush
    {
        public string User { get; set; }
        public string Reg { get; set; }
    }

    internal static class SeedLoader
    {
        public static string ReadEmbedded()
        {
            using var s = typeof(SeedLoader).Assembly.GetManifestResourceStream("MoDel.Server.seed.json");
            if (s == null) throw new FileNotFoundException("No embedded seed.json");
            using var r = new StreamReader(s);
            return r.ReadToEnd();
        }

        public static JsonSerializerOptions Options()
        {
            var resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(ContractShape);
            var o = new JsonSerializerOptions
            {
                ReadCommentHandling = JsonCommentHandling.Skip,
                AllowTrailingCommas = true,
                PropertyNameCaseInsensitive = true,
                AllowOutOfOrderMetadataProperties = true,
                TypeInfoResolver = resolver,
            };
            o.Converters.Add(new JsonStringEnumConverter());
            return o;
        }

        /// <summary>
        /// Contract types are read through their [DataMember] members only (no EF navigations), and the
        /// polymorphic bases take "$type" = the derived contract's class name, from their [KnownType]s.
        /// </summary>
        private static void ContractShape(JsonTypeInfo ti)
        {
            if (ti.Kind != JsonTypeInfoKind.Object) return;
            var t = ti.Type;
            if (t.GetCustomAttribute<DataContractAttribute>() != null)
            {
                for (var i = ti.Properties.Count - 1; i >= 0; i--)
                {
                    var pi = ti.Properties[i].AttributeProvider as PropertyInfo;
                    if (pi == null || pi.GetCustomAttribute<DataMemberAttribute>() == null) ti.Properties.RemoveAt(i);
                }
            }
            if (t == typeof(ControlConfigurationBase) || t == typeof(FieldValueBase2) || t == typeof(PushRequestAttachment))
            {
                var opts = new JsonPolymorphismOptions
                {
                    TypeDiscriminatorPropertyName = "$type",
                    IgnoreUnrecognizedTypeDiscriminators = false,
                    UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType,
                };
                foreach (var d in KnownTypesOf(t).Distinct())
                    opts.DerivedTypes.Add(new JsonDerivedType(d, d.Name));
                ti.PolymorphismOptions = opts;
            }
        }

        private static IEnumerable<Type> KnownTypesOf(Type t)
        {
            foreach (var k in t.GetCustomAttributes<KnownTypeAttribute>(false))
            {
                if (k.Type == null || k.Type == t || !t.IsAssignableFrom(k.Type)) continue;
                yield return k.Type;
                foreach (var kk in KnownTypesOf(k.Type)) yield return kk;
            }
        }

        public static void Load(ServerState s, string json)
        {
            var seed = JsonSerializer.Deserialize<SeedFile>(json, Options()) ?? new SeedFile();
            var now = DateTime.UtcNow;

            if (!string.IsNullOrWhiteSpace(seed.LatestAppVersion)) s.LatestAppVersion = seed.LatestAppVersion;
            s.DefaultExpensesFormId = seed.DefaultExpensesFormId;

            foreach (var su in seed.Users)
            {
                var user = new UserRecord
                {
                    View = new MobileUserView
                    {
                        Id = s.NextUserId(),
                        Username = su.Username,
                        AccountId = su.AccountId,
                        FirstName = su.FirstName,
                        LastName = su.LastName,
                        Email = su.Email,
                        Telephone = su.Telephone,
                        CultureName = su.CultureName,
                        Guid = ServerState.GuidFrom("user:" + su.Username),
                        Created = now.AddDays(-30),
                        AgreeToTerms = true,
                        SecHash = ServerState.HexFrom("sechash:" + su.Username, 32),
                        SecurityKey = ServerState.HexFrom("seckey:" + su.Username, 24),
                        PublicToken = ServerState.HexFrom("token:" + su.Username, 12).ToUpperInvariant(),
                        AgentFullName = su.AgentFullName,
                        IsEnabled = su.Activated,
                    },
                    Activated = su.Activated,
                    LockedByAdmin = su.LockedByAdmin,
                    Settings = new DriverSettings { JobNotificationDisplayNotifications = true, JobNotificationEnableSound = true, JobNotificationShowPopup = true },
                };
                s.SetPassword(user, su.Password);
                s.Users.Add(user);
            }

            foreach (var p in seed.Profiles) s.Profiles[p.Id] = p;

            long nextId = 100000;
            foreach (var f in seed.Forms)
            {
                f.Sections ??= Array.Empty<FormSection2>();
                foreach (var sec in f.Sections)
                {
                    if (sec.Id == 0) sec.Id = nextId++;
                    sec.FormId = f.Id;
                    // FormSectionType has no member 0, which DataContractSerializer would refuse to write.
                    if (!Enum.IsDefined(sec.SectionType)) sec.SectionType = FormSectionType.Mandatory;
                    sec.Controls ??= Array.Empty<FormControl2>();
                    foreach (var c in sec.Controls)
                    {
                        if (c.Id == 0) c.Id = nextId++;
                        c.FormSectionId = sec.Id;
                        c.Configuration ??= new ControlConfigurationBase();
                    }
                }
                s.Forms[f.Id] = f;
            }

            foreach (var o in seed.AccountFormOrdering)
                s.FormOrdering.Add((o.ProfileId, new MobileAccountFormOrder { FormType = o.FormType, FormOrder = o.FormOrder, IsFinal = o.IsFinal }));

            foreach (var fc in seed.FlatCars)
            {
                PrepareFlatCar(s, fc, ref nextId);
                s.FlatCars[fc.Id] = fc;
            }

            foreach (var kv in seed.FlatCarSelectors)
            {
                foreach (var sel in kv.Value) if (sel.Id == 0) sel.Id = nextId++;
                s.Selectors[kv.Key] = kv.Value.ToArray();
            }

            foreach (var t in seed.DamageTrees)
            {
                t.DamageGroups ??= Array.Empty<DamageTreeGroup2>();
                foreach (var g in t.DamageGroups)
                {
                    if (g.Id == 0) g.Id = nextId++;
                    g.DamageTreeId = t.Id;
                    g.Damages = PrepareDamages(g.Damages, g.Id, null, ref nextId);
                    g.FlatCars ??= Array.Empty<DamageGroupFlatCar2>();
                    foreach (var fc in g.FlatCars)
                    {
                        if (fc.Id == 0) fc.Id = nextId++;
                        fc.DamageGroupId = g.Id;
                    }
                }
                s.DamageTrees[t.Id] = t;
            }

            long translationId = 1;
            var translationTime = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            foreach (var tr in seed.Translations)
            {
                foreach (var kv in tr.Values)
                {
                    s.Translations.Add(new MobileLocaleEntry
                    {
                        Id = translationId++,
                        Section = tr.Section,
                        Key = tr.Key,
                        Language = kv.Key,
                        Value = kv.Value,
                        LastUpdate = translationTime,
                    });
                }
            }

            foreach (var sv in seed.Vehicles)
            {
                var v = sv.Vehicle ?? new Vehicle2();
                var reg = ServerState.NormalizeReg(v.Code);
                v.Code = reg;
                v.Id = s.NextVehicleId();
                if (v.UniqueId == Guid.Empty) v.UniqueId = ServerState.GuidFrom("vehicle:" + reg);
                v.BaseUniqueId ??= v.UniqueId;
                if (string.IsNullOrEmpty(v.SecureKey)) v.SecureKey = ServerState.HexFrom("vehiclekey:" + reg, 24);
                if (v.LocationTracking && string.IsNullOrEmpty(v.LocationToken)) v.LocationToken = s.LocationToken();
                if (string.IsNullOrEmpty(v.Name)) v.Name = reg;
                if (sv.RequiredInDays.HasValue) v.DateRequired = DateTime.UtcNow.Date.AddDays(sv.RequiredInDays.Value).AddHours(12);
                v.DeliveryTransactionDate ??= v.DateRequired; // the date the app shows for jobs not from Incubator
                v.PinCode = null;
                v.VehicleOptions ??= Array.Empty<VehicleOption2>();
                if (!Enum.IsDefined(v.VehicleType)) v.VehicleType = VehicleType.Car;
                var rec = new VehicleRecord
                {
                    Data = v,
                    Pin = sv.Pin,
                    Status = Enum.TryParse<VehicleStatus>(sv.Status, true, out var st) ? st : VehicleStatus.Active,
                    AssignedTo = s.UserByName(sv.AssignedTo)?.Guid,
                };
                if (rec.AssignedTo != null)
                {
                    var u = s.UserByGuid(rec.AssignedTo.Value);
                    v.DriverFullName ??= s.DriverName(u);
                    v.DriverEmail ??= u.View.Email;
                }
                s.Vehicles.Add(rec);
            }

            foreach (var m in seed.Messages)
            {
                var veh = s.VehicleByReg(m.Reg);
                if (veh == null) continue;
                var driver = s.UserByName(m.From);
                s.Messages.Add(new MobileMessageView
                {
                    Guid = ServerState.GuidFrom($"message:{m.Reg}:{m.Text}"),
                    VehicleGuid = veh.BaseGuid,
                    Message = m.Text,
                    DriverGuid = driver?.Guid,
                    DriverName = driver != null ? s.DriverName(driver) : null,
                    PortalUserGuid = driver == null ? ServerState.GuidFrom("portal:" + m.From) : (Guid?)null,
                    PortalUserName = driver == null ? m.From : null,
                    CreatedAt = now.AddMinutes(-m.MinutesAgo),
                });
            }

            foreach (var p in seed.PushRequests)
            {
                var u = s.UserByName(p.User);
                var veh = s.VehicleByReg(p.Reg);
                if (u == null || veh == null) continue;
                veh.AssignedTo = u.Guid;
                Jobs.AddJobPush(s, "push_job", u, veh, null, now.AddMinutes(-5));
            }
        }

        private static DamageItem2[] PrepareDamages(DamageItem2[] items, long? groupId, long? parentId, ref long nextId)
        {
            items ??= Array.Empty<DamageItem2>();
            foreach (var d in items)
            {
                if (d.Id == 0) d.Id = nextId++;
                // Top-level items belong to the group; sub-items hang on their parent only.
                d.DamageGroupId = parentId == null ? groupId : null;
                d.ParentDamageId = parentId;
                d.Damages = PrepareDamages(d.Damages, groupId, d.Id, ref nextId);
            }
            return items;
        }

        /// <summary>
        /// Gives the flat car its ids and foreign keys, and draws its blank pictures: the overall picture
        /// shows the regions, each region's picture its parts; each mask is filled with the ARGB colour of
        /// its region or part, which is what the app reads under a tap.
        /// </summary>
        private static void PrepareFlatCar(ServerState s, FlatCarOverall2 fc, ref long nextId)
        {
            fc.Regions ??= Array.Empty<FlatCarRegion2>();
            fc.DamageGroups ??= Array.Empty<DamageGroup2>();
            var regionRects = new List<ColoredRect>();
            foreach (var r in fc.Regions)
            {
                if (r.Id == 0) r.Id = nextId++;
                r.FlatCarId = fc.Id;
                if (r.Width <= 0) r.Width = 200;
                if (r.Height <= 0) r.Height = 150;
                regionRects.Add(new ColoredRect(r.X, r.Y, r.Width, r.Height, r.ColorARGB));

                r.Parts = PrepareParts(r.Parts, r.Id, null, ref nextId);
                // The region's own picture: its top-level parts as horizontal bands.
                const int rw = 400, rh = 300;
                var parts = r.Parts;
                var partRects = new List<ColoredRect>();
                for (var i = 0; i < parts.Length; i++)
                {
                    var top = 20 + i * (rh - 40) / Math.Max(1, parts.Length);
                    var h = (rh - 40) / Math.Max(1, parts.Length) - 10;
                    partRects.Add(new ColoredRect(20, top, rw - 40, h, parts[i].ColorARGB));
                }
                var img = Register(s, Png.Outlines(rw, rh, partRects), $"fc{fc.Id}-r{r.Id}-image");
                var mask = Register(s, Png.Mask(rw, rh, partRects), $"fc{fc.Id}-r{r.Id}-mask");
                (r.ImageHash, r.ImageHashKey, r.ImageGuid, r.ImageKey) = img;
                (r.MaskHash, r.MaskHashKey, r.MaskGuid, r.MaskKey) = mask;
            }
            var w = Math.Max(200, regionRects.Count == 0 ? 0 : regionRects.Max(r => r.X + r.Width) + 20);
            var h2 = Math.Max(150, regionRects.Count == 0 ? 0 : regionRects.Max(r => r.Y + r.Height) + 20);
            var oimg = Register(s, Png.Outlines(w, h2, regionRects), $"fc{fc.Id}-image");
            var omask = Register(s, Png.Mask(w, h2, regionRects), $"fc{fc.Id}-mask");
            (fc.ImageHash, fc.ImageHashKey, fc.ImageGuid, fc.ImageKey) = oimg;
            (fc.MaskHash, fc.MaskHashKey, fc.MaskGuid, fc.MaskKey) = omask;
            if (string.IsNullOrEmpty(fc.ImageName)) fc.ImageName = fc.Name + ".png";
            if (string.IsNullOrEmpty(fc.ImageMaskName)) fc.ImageMaskName = fc.Name + "_mask.png";

            foreach (var g in fc.DamageGroups)
            {
                if (g.Id == 0) g.Id = nextId++;
                g.FlatCarId = fc.Id;
                g.Damages ??= Array.Empty<Damage2>();
                foreach (var d in g.Damages) { if (d.Id == 0) d.Id = nextId++; d.DamageGroupId = g.Id; }
            }
        }

        private static FlatCarPart2[] PrepareParts(FlatCarPart2[] parts, long regionId, long? parentId, ref long nextId)
        {
            parts ??= Array.Empty<FlatCarPart2>();
            foreach (var p in parts)
            {
                if (p.Id == 0) p.Id = nextId++;
                p.FlatCarRegionId = parentId == null ? regionId : (long?)null;
                p.ParentPartId = parentId;
                p.Parts = PrepareParts(p.Parts, regionId, p.Id, ref nextId);
            }
            return parts;
        }

        /// <summary>Stores a picture under the MD5 hex of its bytes (as the app names flat-car binaries) and a guid.</summary>
        private static (string hash, string hashKey, string guid, string key) Register(ServerState s, byte[] png, string name)
        {
            using var md5 = System.Security.Cryptography.MD5.Create();
            var hash = Convert.ToHexString(md5.ComputeHash(png)).ToLowerInvariant();
            var key = ServerState.HexFrom("imagekey:" + hash, 16);
            var guid = ServerState.GuidFrom("image:" + name).ToString();
            var img = new GeneratedImage { Bytes = png, Key = key };
            s.ImagesByHash[hash] = img;
            s.ImagesByGuid[guid] = img;
            return (hash, key, guid, key);
        }
    }
}
