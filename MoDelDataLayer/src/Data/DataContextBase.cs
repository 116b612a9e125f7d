/*
 * Shared EF Core context base that adds transaction helpers, raw SQL, an upsert and post-save
 * callbacks to DbContext. Actions registered with OnSave are held on the instance and run after a
 * save made through IDataContextBase.SaveChangesAsync. DataContext and EventsDataContext both
 * derive from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Storage;
using MoDel.Shared.Extensions;
using www.ralrador.com.MoDel.Entities;
using IEntityBase = www.ralrador.com.MoDel.Entities.IEntityBase;

namespace MoDel.DataLayer.Data
{
    public class DataContextBase : DbContext, IDataContextBase
    {
        public const string MigrationTableName = "__MigrationHistory";

        /// <summary>
        /// Never cleared, so each registered action runs again, in registration order, on every
        /// later save made through the interface.
        /// </summary>
        private List<Func<Task>> OnSaveActions { get; }

        public DataContextBase(DbContextOptions options) : base(options)
        {
            OnSaveActions = new List<Func<Task>>();
        }

        public void OnSave(Func<Task> action)
        {
            OnSaveActions.Add(action);
        }

        public IDbContextTransaction BeginTransaction()
        {
            return Database.BeginTransaction();
        }

        /// <summary>
        /// Commits when func completes; on any exception it rolls back, then rethrows, so the
        /// caller still sees the original error.
        /// </summary>
        public async Task CallInTransaction(Func<Task> func)
        {
            using (var tran = BeginTransaction())
            {
                try
                {
                    await func();
                    tran.Commit();
                }
                catch (Exception)
                {
                    tran.Rollback();
                    throw;
                }
            }
        }

        public async Task CallInTransaction(Task task)
        {
            using (var tran = BeginTransaction())
            {
                try
                {
                    await task;
                    tran.Commit();
                }
                catch (Exception)
                {
                    tran.Rollback();
                    throw;
                }
            }
        }

        public System.Transactions.TransactionScope BeginTransactionScope()
        {
            // TransactionScopeAsyncFlowOption.Enabled lets the ambient transaction follow the code
            // across await points; without it the scope would not reach continuations.
            return new System.Transactions.TransactionScope(System.Transactions.TransactionScopeAsyncFlowOption.Enabled);
        }

        public void SetCommandTimeout(int? timeout)
        {
            Database.SetCommandTimeout(timeout);
        }

        public async Task<int> ExecSql(string sql)
        {
            return await Database.ExecuteSqlCommandAsync(sql);
        }

        async Task<int> IDataContextBase.SaveChangesAsync()
        {
            // The database save finishes first, so a failing action cannot undo it: its exception
            // reaches the caller after the changes are stored, and later actions are skipped.
            var result = await SaveChangesAsync();
            foreach (var action in OnSaveActions)
            {
                await action();
            }

            return result;
        }

        T IDataContextBase.Add<T>(T entity)
        {
            return Add(entity).Entity;
        }

        T IDataContextBase.Update<T>(T entity)
        {
            return Update(entity).Entity;
        }

        T IDataContextBase.Remove<T>(T entity)
        {
            return Remove(entity).Entity;
        }

        /// <summary>
        /// Chooses between insert and update by entry state. An untracked or Added entity is looked
        /// up with Find, using keyValues, or the entity's Id when none are given and it implements
        /// IEntityBase. Example: a detached entity with Id 5 whose row exists has its values copied
        /// onto that row's entry, which is returned instead of the passed instance; with no row it
        /// is added. Deleted entries throw ArgumentOutOfRangeException.
        /// </summary>
        public EntityEntry<T> AddOrUpdate<T>(T entity, params object[] keyValues) where T : class
        {
            var entry = Entry(entity);

            switch (entry.State)
            {
                case EntityState.Detached:
                case EntityState.Added:
                    var dbSet = Set<T>();

                    T prev;
                    if (keyValues.IsNullOrEmpty() && entity is IEntityBase entityBase)
                    {
                        prev = dbSet.Find(entityBase.Id);
                    }
                    else
                    {
                        prev = dbSet.Find(keyValues);
                    }

                    if (prev != null)
                    {
                        var prevEntry = Entry(prev);
                        prevEntry.CurrentValues.SetValues(entity);
                        return prevEntry;
                    }
                    else
                    {
                        return Add(entity);
                    }
                case EntityState.Modified:
                    return Update(entity);
                case EntityState.Unchanged:
                    return entry;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void DetachAllEntities()
        {
            // Copied to a list first, because changing an entry's state alters the tracker's entry
            // set while it is being enumerated.
            var changedEntriesCopy = ChangeTracker.Entries().ToList();

            foreach (var entry in changedEntriesCopy)
                entry.State = EntityState.Detached;
        }
    }
}
