/*
 * Builds a DataContext for EF Core design-time tools such as migrations, with SQLite opened on the
 * file at DatabaseInfo.DbPath; the tools' args are ignored.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using MoDel.DataLayer.Data;

namespace MoDel.Data
{
    public class DataContextFactory : IDesignTimeDbContextFactory<DataContext>
    {
        public DataContext CreateDbContext(string[] args)
        {
            var builder = new DbContextOptionsBuilder<DataContext>();
            builder.UseSqlite($"Filename={DatabaseInfo.DbPath}", o =>
            {
                // Migration history is recorded in a table named __MigrationHistory rather than EF
                // Core's default table name.
                o.MigrationsHistoryTable("__MigrationHistory");
            });
            return new DataContext(builder.Options);
        }
    }
}
