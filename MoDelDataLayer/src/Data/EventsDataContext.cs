/*
 * Separate context for client events. It uses the event mappings and default conventions, exposes
 * only the Events query and, unlike DataContext, adds no per-user query filters.
 */
using Microsoft.EntityFrameworkCore;
using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Extensions;

namespace MoDel.DataLayer.Data
{
    public class EventsDataContext : DataContextBase
    {
        public EventsDataContext(DbContextOptions<EventsDataContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            modelBuilder.RegisterEventMappings();
            modelBuilder.AddDefaultConventions();
        }

        public System.Linq.IQueryable<PdaClientEvent> Events => Set<PdaClientEvent>();
    }
}
