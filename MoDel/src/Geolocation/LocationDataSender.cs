using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.Logging;
using MoDel.Security;
using Newtonsoft.Json;

namespace MoDel.Geolocation
{
    /// <summary>
    /// Turns the collected tracking records into the activities the server is to get, and decides
    /// when tracking can stop.
    /// Each record's activity (TrackingActivity) is encrypted with the job's access key (the
    /// vehicle's location token), and so is the position it was made from. The company server's
    /// contract (XamarinService and XamarinBrokerService) has no operation that takes tracking
    /// activities or positions, so nothing is uploaded: the records stay queued (Pending) in the
    /// database, and OnLastTrackingActivitieSent, which tells that the queue has been sent up to
    /// its last activity, is not raised.
    /// </summary>
    public class LocationDataSender
    {
        private static readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Raised with the type of the last activity sent once the queue has been sent.
        /// </summary>
        public event EventHandler<ActivityType> OnLastTrackingActivitieSent;

        /// <summary>
        /// Makes the activity of every record that has none yet, oldest first. A record without a
        /// position (an activation or deactivation for which no fix could be had) is queued without
        /// coordinates, at the time it is queued, so a stopped job still reports it.
        /// </summary>
        public async Task AddToSendableQueue()
        {
            await _lock.WaitAsync();
            try
            {
                using (var scope = App.CreateScope())
                {
                    DataContext context = ContextFactory.GetDataContext(scope);

                    List<TrackingData> records = await context.TrackingData
                        .Where(td => td.Status == TrackingDataStatus.Pending && td.TrackingActivityId == 0)
                        .OrderBy(td => td.Id)
                        .ToListAsync();

                    foreach (TrackingData record in records)
                    {
                        ActiveVehicle job = await context.ActiveVehicles.FirstOrDefaultAsync(av => av.Id == record.ActiveVehicleId);
                        if (job == null)
                        {
                            // The job is gone (its data was removed), so there is no one to report to.
                            record.Status = TrackingDataStatus.Error;
                            await context.SaveChangesAsync();
                            continue;
                        }

                        LocationData location = record.LocationDataId == 0
                            ? null
                            : await context.LocationData.FirstOrDefaultAsync(l => l.Id == record.LocationDataId);

                        TrackingActivity activity = EntityEncryption.Encrypt(CreateActivity(record, job, location), job.AccessKey);
                        context.Add(activity);

                        if (location != null && location.EncryptedLocation == null)
                        {
                            LocationData encryptedLocation = EntityEncryption.Encrypt(location, job.AccessKey);
                            location.EncryptedLocation = encryptedLocation.EncryptedLocation;
                            location.Latitude = encryptedLocation.Latitude;
                            location.Longitude = encryptedLocation.Longitude;
                        }
                        await context.SaveChangesAsync();

                        record.TrackingActivityId = activity.Id;
                        await context.SaveChangesAsync();
                    }
                }
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
            }
            finally
            {
                _lock.Release();
            }
        }

        private static TrackingActivity CreateActivity(TrackingData record, ActiveVehicle job, LocationData location)
        {
            TrackingActivity activity = new TrackingActivity
            {
                ActivityType = record.Type,
                TrackingNr = string.IsNullOrEmpty(job.TrackingNr) ? new string[0] : new[] { job.TrackingNr },
                DeviceNo = App.DeviceId,
                ActivityData = GetActivityData(record.Type, job)
            };

            if (location != null)
            {
                activity.Latitude = location.Latitude;
                activity.Longitude = location.Longitude;
                activity.Time = location.RetrievalTime;
                activity.TimeZone = location.TimeZone;
            }
            else
            {
                DateTimeOffset now = DateTimeOffset.Now;
                activity.Time = now.UtcDateTime;
                activity.TimeZone = (long)now.Offset.TotalMilliseconds;
            }

            return activity;
        }

        /// <summary>
        /// An activation names the driver; a deactivation says whether the job was cancelled; a
        /// location carries no extra data.
        /// </summary>
        private static string GetActivityData(ActivityType activityType, ActiveVehicle job)
        {
            switch (activityType)
            {
                case ActivityType.JobActive:
                    return JsonConvert.SerializeObject(new AdditionalActivityData
                    {
                        ActivityData = new ActivityData
                        {
                            DriverName = App.CurrentIdentity?.FullName,
                            DriverPhone = App.CurrentIdentity?.Telephone
                        }
                    });
                case ActivityType.JobInactive:
                    return JsonConvert.SerializeObject(new InactiveActivityDataWrapper
                    {
                        ActivityData = new InactiveActivityData { Cancelled = job.Cancelled }
                    });
                default:
                    return null;
            }
        }

        /// <summary>
        /// Tracking stops once no job is running any more (every active job is removed, completed
        /// or paused).
        /// </summary>
        public async Task<bool> ShouldStopTracking()
        {
            using (var scope = App.CreateScope())
            {
                DataContext context = ContextFactory.GetDataContext(scope);
                bool anyRunning = await context.ActiveVehicles.AnyAsync(av => !av.Removed && !av.Completed && !av.Paused);
                return !anyRunning;
            }
        }

        /// <summary>
        /// True when no tracking record waits to be sent (records marked Error are given up).
        /// </summary>
        public async Task<bool> IsEverythingUploaded()
        {
            using (var scope = App.CreateScope())
            {
                DataContext context = ContextFactory.GetDataContext(scope);
                bool anyQueued = await context.TrackingData.AnyAsync(td =>
                    td.Status == TrackingDataStatus.Pending || td.Status == TrackingDataStatus.ServerError);
                return !anyQueued;
            }
        }
    }
}
