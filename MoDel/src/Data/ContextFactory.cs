/*
 * Hands out EF Core data contexts, either built fresh from the registered options or resolved from
 * the app's services or a given scope.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MoDel.DataLayer.Data;

namespace MoDel.Data
{
    public static class ContextFactory
    {
        /// <summary>
        /// Returns a new context that the caller must dispose; with noTracking, its queries don't
        /// attach entities, so SaveChanges won't save changes to them unless they are attached.
        /// </summary>
        public static DataContext CreateDataContext(bool noTracking = false)
        {
            var options = App.GetService<DbContextOptions<DataContext>>();

            var context = new DataContext(options);
            if (noTracking)
            {
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            }

            return context;
        }

        public static DataContext GetDataContext()
        { 
            return App.GetService<DataContext>();
        }
        
        public static DataContext GetDataContext(this IServiceScope scope)
        {
            return scope.GetService<DataContext>();
        }
        
        public static EventsDataContext GetEventsContext(this IServiceScope scope)
        {
            return scope.GetService<EventsDataContext>();
        }

        /// <summary>
        /// A missing reference-type service comes back as null.
        /// </summary>
        public static T GetService<T>(this IServiceScope scope)
        {
            return (T) scope.ServiceProvider.GetService(typeof(T));
        }
    } 
}
