/*
 * Builds an EventsDataContext for EF Core design-time tools such as migrations, with SQLite opened
 * on the file at DatabaseInfo.EventsDbPath; the args passed in are not read.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using MoDel.DataLayer.Data;

namespace MoDel.Data
{
    public class EventsDataContextFactory : IDesignTimeDbContextFactory<EventsDataContext>
    {
        public EventsDataContext CreateDbContext(string[] args)
        {
            var builder = new DbContextOptionsBuilder<EventsDataContext>();
            builder.UseSqlite($"Filename={DatabaseInfo.EventsDbPath}", o =>
            {
                // Uses the same history table name that DataContextFactory sets for DataContext.
                o.MigrationsHistoryTable("__MigrationHistory");
            });
            return new EventsDataContext(builder.Options);
        }
    }
}
