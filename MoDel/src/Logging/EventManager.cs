/*
 * Records exceptions and informational events. Each one is written to the console, the logger and,
 * for exceptions, the crash reporter, and once the database is initialized it is stored as a
 * PdaClientEvent row. Static entry points resolve an instance from the app's services and fall
 * back to a new one. Exceptions rejected by any tracking validator are still written out but not
 * stored. A repeat with the same hash within 30 minutes increments DuplicatesCount on an existing
 * row instead of adding a new one, and most failures inside logging are caught and written rather
 * than rethrown.
 */
using MoDel.CrossPlatformServices;
using MoDel.Extensions;
using MoDel.Logging.ExceptionTrackingValidators;
using MoDel.Shared.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using MoDel.DataLayer.Data;
using Microsoft.EntityFrameworkCore;
using EventLevel = www.ralrador.com.MoDel.Entities.EventLevel;


namespace MoDel.Logging
{
    public class EventManager
    {
        /// <summary>
        /// The window within which an event with a matching hash counts as a duplicate.
        /// </summary>
        private static readonly TimeSpan _minDelayBetweenFrequentExceptions = TimeSpan.FromMinutes(30);
        private static readonly ISeriLogger _logger = Xamarin.Forms.DependencyService.Get<ISeriLogger>();

        /// <summary>
        /// Every validator must approve an exception; a single false result suppresses storage.
        /// </summary>
        private static ITrackingValidator[] _trackingValidators = {
            new IOSPlatformNotSupportedTrackingValidator(),
            new OfflineTrackingValidator(),
            new NoAuthTrackingValidator()
        };

        public static void Close()
        {
            _logger.Close();
        }

        public static async Task LogException(Exception ex, EventLevel eventLevel = EventLevel.Error, string details = null, params object[] args)
        {
            var eventManager = GetEventManager();
            await eventManager.LogExceptionAsync(ex, eventLevel, details, args);
        }
        public static Task LogEvent(string details = null, params object[] args)
        {
            return LogEvent(EventLevel.Info, details, args);
        }
        public static async Task LogEvent(EventLevel eventLevel, string details = null, params object[] args)
        {
            var eventManager = GetEventManager();
            await eventManager.LogEventAsync(eventLevel, details, args);
        }

        /// <summary>
        /// A failure to resolve the service is written out and a fresh instance is used, which
        /// works because the instance methods rely only on static and App state.
        /// </summary>
        private static EventManager GetEventManager()
        {
            EventManager eventManager = null;
            try
            {
                eventManager = App.GetService<EventManager>();
            }
            catch (Exception e2)
            {
                Write(e2);
            }
            if (eventManager == null)
            {
                eventManager = new EventManager();
            }
            return eventManager;
        }

        public async Task LogExceptionAsync(Exception ex, EventLevel eventLevel = EventLevel.Error, string details = null, params object[] args)
        {
            string additionalInfo = null;
            try
            {
                // A bad format string or argument list is written out, and additionalInfo stays
                // null.
                additionalInfo = details == null ? "" : string.Format(details, args);
            }
            catch (Exception e)
            {
                Write(e);
            }

            // This runs before the ignore check, so suppressed exceptions still reach the console,
            // logger and crash tracker.
            Write(ex, additionalInfo);

            if (ShouldIgnoreException(ex))
                return;

            try
            {
                var evt = ExceptionConverter.ConvertExceptionToEvent(ex, details, args);
                // The converter always sets Error, so the requested level is applied afterwards.
                evt.EventLevel = eventLevel;

                // Until the database is initialized, events are only written out and not stored.
                if (App.IsDbInitialized)
                {
                    using var context = MoDel.Data.ContextFactory.GetEventsContext(App.CreateScope());
                    if (!await FindAndUpdateDuplicates(evt, context))
                    {
                        context.Add(evt);
                        await context.SaveChangesAsync();
                    }
                }
            }
            catch (Exception e)
            {
                Write(e);
            }
        }
        private bool ShouldIgnoreException(Exception e)
        {
            foreach (var tracker in _trackingValidators)
            {
                if (!tracker.ShouldTrackException(e))
                    return true;
            }

            return false;
        }

        public async Task LogEventAsync(EventLevel eventLevel, string message, params object[] args)
        {
            try
            {
                var evt = new DataLayer.Entities.PdaClientEvent
                {
                    EventLevel = eventLevel,
                    LocalTime = App.GetCurrentTime(),
                    OsType = App.OsVersion,
                    Version = App.VersionNumber,
                    SessionId = App.CurrentPrincipal?.SessionId ?? Guid.Empty,
                    UserName = App.CurrentIdentity?.Username,
                    DeviceId = App.DeviceId,
                    Message = args.IsNotEmpty() ? string.Format(message, args) : message
                };

                try
                {
                    _logger.Write(eventLevel, message, args);
                }
                catch (Exception)
                {
                    //ignore
                }

                if (App.IsDbInitialized)
                {
                    using var context = MoDel.Data.ContextFactory.GetEventsContext(App.CreateScope());
                    if (!await FindAndUpdateDuplicates(evt, context))
                    {
                        context.Add(evt);
                        await context.SaveChangesAsync();
                    }
                }
            }
            catch (Exception e)
            {
                Write(e);
            }
        }

        /// <summary>
        /// EventHash sets evt.Hash first, which the comparison needs and which stays on the event
        /// if it is added. Take(1) is applied before Where, so only the newest row in the table is
        /// compared; if any other event was stored after the last match, no duplicate is found and
        /// a new row is added. The method returns true only when a count was incremented and saved,
        /// and false on no match or error so the caller adds the row.
        /// </summary>
        private async Task<bool> FindAndUpdateDuplicates(DataLayer.Entities.PdaClientEvent evt, EventsDataContext context)
        {
            try
            {
                new EventHash().UpdateHash(evt);
                var minDuplicateTime = DateTime.Now.Subtract(_minDelayBetweenFrequentExceptions);
                var lastDuplicate = await context.Events
                    .OrderByDescending(e => e.Id)
                    .Take(1)
                    .Where(e => e.Hash == evt.Hash && e.LocalTime >= minDuplicateTime)
                    .FirstOrDefaultAsync();

                if (lastDuplicate == null)
                    return false;

                lastDuplicate.DuplicatesCount++;

                await context.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                Write(e);
                return false;
            }
        }

        /// <summary>
        /// Console, logger and crash tracker each have their own try block, so a failure in one
        /// does not stop the others.
        /// </summary>
        private static void Write(Exception ex, string additionalInfo = null, EventLevel eventLevel = EventLevel.Error)
        {
            try
            {
                // With additionalInfo "Upload failed", the console line is "Upload failed: "
                // followed by the exception's ToString.
                var exMessage = !string.IsNullOrWhiteSpace(additionalInfo) ? additionalInfo + ": " + ex : ex?.ToString();
                System.Console.WriteLine(exMessage);

                var properties = new System.Collections.Generic.Dictionary<string, string> { { "AdditionalInfo", additionalInfo ?? "" } };

                try
                {
                    _logger.Write(eventLevel, ex, additionalInfo ?? "", Array.Empty<object>());
                }
                catch (Exception)
                {
                    //ignore
                }

                try
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, properties, Array.Empty<Microsoft.AppCenter.Crashes.ErrorAttachmentLog>());
                }
                catch (Exception)
                {
                    //ignore
                }
            }
            catch (Exception ex3)
            {
                System.Console.WriteLine(ex3);
            }
        }
    }
}
