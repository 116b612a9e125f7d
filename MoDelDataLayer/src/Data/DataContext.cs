/*
 * Builds the Entity Framework Core model for the main application data and exposes one query root
 * per entity type. OnModelCreating registers the mappings and conventions, then adds a filter to
 * each per-user type so that queries only see rows whose UserGuid matches DatabaseInfo.UserGuid.
 * Two document types also let through rows with no user. The properties only wrap Set<T>(), so
 * queries built from them carry these filters.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.DataLayer.Extensions;
using MoDel.Shared;
using MoDel.Shared.Security;
using www.ralrador.com.MoDel.Entities;
using DamageGroupFlatCar2 = www.ralrador.com.MoDel.Entities.DamageGroupFlatCar2;
using CheckInOut = MoDel.DataLayer.Entities.CheckInOut;

namespace MoDel.DataLayer.Data
{
    /// <summary>
    /// Implements the IDataContext query surface; AllVehicles, ChatMessages and PictureMetaData are
    /// reachable only through this concrete type, as the interface does not declare them.
    /// </summary>
    public class DataContext : DataContextBase, IDataContext
    {
        public DataContext(DbContextOptions<DataContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            modelBuilder.RegisterDataMappings();
            modelBuilder.AddDefaultConventions();

            // Strict filter: a row is visible only when its UserGuid equals the current user's
            // guid, so rows without that user are hidden.
            AddUserSecurityFilter<Vehicle2>(modelBuilder);
            // Documents and document groups get the lenient filter, so rows with a null UserGuid
            // are shared by all users while owned rows stay private.
            AddOptionalUserSecurityFilter<DocumentModel>(modelBuilder);
            AddOptionalUserSecurityFilter<DocumentGroup>(modelBuilder);
            AddUserSecurityFilter<PushedJob>(modelBuilder);
            AddUserSecurityFilter<DevicePushRequestInfo>(modelBuilder);
            AddUserSecurityFilter<ChatMessage>(modelBuilder);
            AddUserSecurityFilter<FlatCarSelectorGroup>(modelBuilder);
            AddUserSecurityFilter<VehicleFormOrder>(modelBuilder);
        }

        private void AddUserSecurityFilter<T>(ModelBuilder modelBuilder) where T : class, IPrivateEntity
        {
            // Each call builds a fresh expression from Filter<T>(). EF Core keeps one query filter
            // per entity type, so a second HasQueryFilter call for the same T would replace this
            // one.
            modelBuilder.Entity<T>().HasQueryFilter(Filter<T>());
        }

        private void AddOptionalUserSecurityFilter<T>(ModelBuilder modelBuilder)where T : class, IPrivateEntity
        {
            // Example: with current user A, a row owned by A and a row with no owner are returned,
            // but a row owned by B is not.
            modelBuilder.Entity<T>().HasQueryFilter(q => q.UserGuid == null || q.UserGuid == GetCurrentUserGuid());
        }

        private Expression<Func<T, bool>> Filter<T>() where T : class, IPrivateEntity
        {
            // The expression calls GetCurrentUserGuid on this context rather than capturing a
            // value, so the guid is read when a query runs, not fixed when the model is built.
            return e => e.UserGuid == GetCurrentUserGuid();
        }

        private Guid GetCurrentUserGuid()
        {
            return DatabaseInfo.UserGuid;
        }

        public IQueryable<Driver> Drivers => Set<Driver>();
        /// <summary>
        /// Vehicles with a RemovedAt value are left out here on top of the user filter; AllVehicles
        /// keeps them but still applies the user filter.
        /// </summary>
        public IQueryable<Vehicle2> Vehicles => Set<Vehicle2>().Where(v=>v.RemovedAt == null);
        public IQueryable<Vehicle2> AllVehicles => Set<Vehicle2>();
        public IQueryable<Profile2> Profiles => Set<Profile2>();
        public IQueryable<Form2> Forms => Set<Form2>();
        public IQueryable<FlatCarSelectorGroup> FlatCarSelectorGroups => Set<FlatCarSelectorGroup>();
        public IQueryable<FlatCarOverall2> FlatCars => Set<FlatCarOverall2>();
        public IQueryable<FlatCarRegion2> FlatCarRegions => Set<FlatCarRegion2>();
        public IQueryable<FlatCarPart2> FlatCarParts => Set<FlatCarPart2>();
        public IQueryable<DamageGroup2> DamageGroups => Set<DamageGroup2>();
        public IQueryable<Damage2> Damages => Set<Damage2>();
        public IQueryable<DocumentModel> Documents => Set<DocumentModel>();
        public IQueryable<DocumentGroup> DocumentGroups => Set<DocumentGroup>();
        public IQueryable<MobileLocaleEntry> Translations => Set<MobileLocaleEntry>();
        public IQueryable<AppInstance> AppInstance => Set<AppInstance>();
        public IQueryable<ActiveVehicle> ActiveVehicles => Set<ActiveVehicle>();
        public IQueryable<TrackingActivity> TrackingActivities => Set<TrackingActivity>();
        public IQueryable<TrackingData> TrackingData => Set<TrackingData>();
        public IQueryable<LocationData> LocationData => Set<LocationData>();
        public IQueryable<DeviceNumber> DeviceNumber => Set<DeviceNumber>();
        public IQueryable<DevicePushRequestInfo> DevicePushRequests => Set<DevicePushRequestInfo>();
        public IQueryable<PushedJob> PushedJobs => Set<PushedJob>();
        public IQueryable<ChatMessage> ChatMessages => Set<ChatMessage>();
        public IQueryable<VehicleFormOrder> VehicleFormOrdering => Set<VehicleFormOrder>();
        public IQueryable<PictureMetaData> PictureMetaData => Set<PictureMetaData>();
        public IQueryable<CheckInOut> CheckInOut => Set<CheckInOut>();
        public IQueryable<JobActionRecord> JobActionRecord => Set<JobActionRecord>();
        public IQueryable<DocumentSendToEmail> DocumentSendToEmail => Set<DocumentSendToEmail>();
        public IQueryable<DamageTree2> DamageTrees => Set<DamageTree2>();
        public IQueryable<DamageTreeGroup2> DamageTreeGroups => Set<DamageTreeGroup2>();
        public IQueryable<DamageItem2> DamageItems => Set<DamageItem2>();
        public IQueryable<DamageGroupFlatCar2> DamageGroupFlatCars => Set<DamageGroupFlatCar2>();
    }
}
