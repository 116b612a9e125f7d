/*
 * Declares the two interfaces consumers use instead of the concrete contexts: IDataContext for
 * query roots and IDataContextBase for change tracking, saving, transactions and raw SQL.
 * DataContext implements both, the second through DataContextBase; the VehicleType enum sits
 * alongside.
 */
using System.Linq;
using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Entities.Geolocation;
using www.ralrador.com.MoDel.Entities;
using CheckInOut = MoDel.DataLayer.Entities.CheckInOut;

namespace MoDel.DataLayer.Data
{
    public enum VehicleType
    {
        /// <summary>
        /// Numbering starts at 1, so LCV is 2 and HGV is 3, and the default value 0 names no
        /// member.
        /// </summary>
        Car=1,
        LCV,
        HGV
    }
    public interface IDataContext
    {
        IQueryable<Driver> Drivers { get; }
        IQueryable<Vehicle2> Vehicles { get; }

        IQueryable<Profile2> Profiles { get; }

        IQueryable<Form2> Forms { get; }

        IQueryable<FlatCarSelectorGroup> FlatCarSelectorGroups { get; }

        IQueryable<FlatCarOverall2> FlatCars { get; }
        IQueryable<FlatCarRegion2> FlatCarRegions { get; }
        IQueryable<FlatCarPart2> FlatCarParts { get; }

        IQueryable<DamageGroup2> DamageGroups { get; }

        IQueryable<Damage2> Damages { get; }
        IQueryable<DocumentModel> Documents { get; }
        IQueryable<DocumentGroup> DocumentGroups { get; }
        IQueryable<MobileLocaleEntry> Translations { get; }
        IQueryable<AppInstance> AppInstance { get; }
        IQueryable<ActiveVehicle> ActiveVehicles { get; }
        IQueryable<TrackingActivity> TrackingActivities { get; }
        IQueryable<TrackingData> TrackingData { get; }
        IQueryable<LocationData> LocationData { get; }
        IQueryable<DeviceNumber> DeviceNumber { get; }
        IQueryable<DevicePushRequestInfo> DevicePushRequests { get; }
        IQueryable<PushedJob> PushedJobs { get; }
        IQueryable<VehicleFormOrder> VehicleFormOrdering { get; }
        IQueryable<CheckInOut> CheckInOut { get; }
        IQueryable<JobActionRecord> JobActionRecord { get; }
        IQueryable<DocumentSendToEmail> DocumentSendToEmail { get; }
        IQueryable<DamageTree2> DamageTrees { get; }
        IQueryable<DamageTreeGroup2> DamageTreeGroups { get; }
        IQueryable<DamageItem2> DamageItems { get; }
        IQueryable<DamageGroupFlatCar2> DamageGroupFlatCars { get; }
    }

    public interface IDataContextBase 
    {
        /// <summary>
        /// Add, Update and Remove accept only IEntityBase types and return the entity itself rather
        /// than its tracking entry.
        /// </summary>
        T Add<T>(T entity) where T : class, IEntityBase;

        T Update<T>(T entity) where T : class,IEntityBase;

        T Remove<T>(T entity) where T : class, IEntityBase;

        /// <summary>
        /// Unlike the methods above, this accepts any class and returns the tracking entry, which
        /// may belong to an already tracked row instead of entity.
        /// </summary>
        Microsoft.EntityFrameworkCore.ChangeTracking.EntityEntry<T> AddOrUpdate<T>(T entity, params object[] keyValues)
            where T : class;

        void DetachAllEntities();

        /// <summary>
        /// Only this interface method runs the actions registered with OnSave; the DbContext
        /// overload of the same name does not.
        /// </summary>
        System.Threading.Tasks.Task<int> SaveChangesAsync();

        void OnSave(System.Func<System.Threading.Tasks.Task> action);

        Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction BeginTransaction();

        System.Transactions.TransactionScope BeginTransactionScope();

        void SetCommandTimeout(int? timeout);

        System.Threading.Tasks.Task<int> ExecSql(string sql);
    }
}
