/*
 * Exercises the two SQLite databases directly through EF Core, with no app running. Each test gets
 * its own temporary folder, which is deleted with its files afterwards, and builds new contexts on
 * it. One test migrates both databases and compares every mapped table and column with SQLite's
 * table info. The others write a vehicle or an event in one context and read it back in a new one,
 * and the vehicle test shows that reads are filtered by DatabaseInfo.UserGuid.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using www.ralrador.com.MoDel.Entities;
using Xunit;

namespace MoDel.Tests
{
    public class DataLayerTests : IDisposable
    {
        /// <summary>
        /// A new GUID in the folder name keeps each test's databases apart, so every test starts
        /// from missing files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "model-tests-" + Guid.NewGuid().ToString("N"));

        public DataLayerTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        // Both contexts are configured as App.ConfigureServices does it.
        private DataContext NewDataContext() => new DataContext(new DbContextOptionsBuilder<DataContext>()
            .UseSqlite($"Filename={Path.Combine(_folder, "modeldb.sqlite")}", o => o.MigrationsHistoryTable("__MigrationHistory")).Options);

        private EventsDataContext NewEventsContext() => new EventsDataContext(new DbContextOptionsBuilder<EventsDataContext>()
            .UseSqlite($"Filename={Path.Combine(_folder, "model_events_db.sqlite")}", o => o.MigrationsHistoryTable("__MigrationHistory")).Options);

        [Fact]
        public async Task NewDatabasesGetEveryMappedTableAndColumn()
        {
            using var data = NewDataContext();
            using var events = NewEventsContext();
            // Both databases can migrate at once because each context has its own file and
            // connection.
            await Task.WhenAll(data.Database.MigrateAsync(), events.Database.MigrateAsync());

            foreach (DbContext context in new DbContext[] { data, events })
            {
                Assert.Empty(await context.Database.GetPendingMigrationsAsync());
                var connection = context.Database.GetDbConnection();
                await connection.OpenAsync();
                // Entity types mapped to no table return a null name and are skipped.
                foreach (var entity in context.Model.GetEntityTypes().Where(e => e.GetTableName() != null))
                {
                    using var command = connection.CreateCommand();
                    command.CommandText = "SELECT name FROM pragma_table_info($table)";
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "$table";
                    parameter.Value = entity.GetTableName();
                    command.Parameters.Add(parameter);
                    var columns = new System.Collections.Generic.HashSet<string>();
                    using (var reader = await command.ExecuteReaderAsync())
                        while (await reader.ReadAsync())
                            columns.Add(reader.GetString(0));
                    Assert.True(columns.Count > 0, $"table {entity.GetTableName()} is missing");
                    foreach (var property in entity.GetProperties())
                        Assert.True(columns.Contains(property.GetColumnName()), $"{entity.GetTableName()}.{property.GetColumnName()} is missing");
                }
            }
        }

        [Fact]
        public async Task VehicleIsReadBackOnlyByItsOwnUser()
        {
            var user = Guid.NewGuid();
            // The owner is set before saving so the new row and the read filter agree.
            DatabaseInfo.UserGuid = user;
            using (var data = NewDataContext())
            {
                await data.Database.MigrateAsync();
                data.Add(new Vehicle2 { Code = "AB12CDE", Name = "Test car", UniqueId = Guid.NewGuid(), UserGuid = user });
                await data.SaveChangesAsync();
            }

            using (var data = NewDataContext())
            {
                // SingleAsync also shows that exactly one vehicle was stored.
                Assert.Equal("AB12CDE", (await data.Vehicles.SingleAsync()).Code);
                // The context already exists when the user changes, and the same row still
                // vanishes, so the filter reads DatabaseInfo.UserGuid at query time.
                DatabaseInfo.UserGuid = Guid.NewGuid();
                Assert.Empty(await data.Vehicles.ToListAsync());
            }
        }

        [Fact]
        public async Task EventIsStoredAndReadBack()
        {
            using (var events = NewEventsContext())
            {
                await events.Database.MigrateAsync();
                events.Add(new PdaClientEvent { EventLevel = EventLevel.Error, Message = "failed", LocalTime = DateTime.Now, DeviceId = "device-1" });
                await events.SaveChangesAsync();
            }

            // A second context reads the row from the file, not the first context's tracked
            // entity.
            using (var events = NewEventsContext())
            {
                var stored = await events.Events.SingleAsync();
                Assert.Equal("failed", stored.Message);
                Assert.Equal(EventLevel.Error, stored.EventLevel);
            }
        }
    }
}
