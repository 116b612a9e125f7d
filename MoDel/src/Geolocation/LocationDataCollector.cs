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

namespace MoDel.Geolocation
{
    /// <summary>
    /// Records each position for the tracked jobs: the position is stored once per job as a
    /// LocationData row, and the job's TrackingData record points at it. A job whose activation
    /// (JobActive) or deactivation (JobInactive) record, queued by VehicleHelper, still waits for a
    /// position gets that record completed with this position; every other running job (not
    /// removed, completed or paused) gets a new JobLocation record. The records stay Pending until
    /// LocationDataSender has queued and sent them.
    /// </summary>
    public class LocationDataCollector
    {
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// A null position (no fix could be had) records nothing.
        /// </summary>
        public async Task ProcessLocationData(LocationData locationData)
        {
            if (locationData == null)
            {
                return;
            }

            await _lock.WaitAsync();
            try
            {
                using (var scope = App.CreateScope())
                {
                    DataContext context = ContextFactory.GetDataContext(scope);

                    List<TrackingData> waitingRecords = await context.TrackingData
                        .Where(td => td.Status == TrackingDataStatus.Pending && td.LocationDataId == 0 && td.TrackingActivityId == 0)
                        .ToListAsync();
                    List<long> runningJobIds = await context.ActiveVehicles
                        .Where(av => !av.Removed && !av.Completed && !av.Paused)
                        .Select(av => av.Id)
                        .ToListAsync();

                    foreach (long jobId in waitingRecords.Select(td => td.ActiveVehicleId).Union(runningJobIds).ToList())
                    {
                        LocationData jobLocation = new LocationData
                        {
                            RetrievalTime = locationData.RetrievalTime,
                            TimeZone = locationData.TimeZone,
                            Longitude = locationData.Longitude,
                            Latitude = locationData.Latitude
                        };
                        context.Add(jobLocation);
                        await context.SaveChangesAsync();

                        List<TrackingData> jobRecords = waitingRecords.Where(td => td.ActiveVehicleId == jobId).ToList();
                        if (jobRecords.Count == 0)
                        {
                            TrackingData locationRecord = new TrackingData
                            {
                                ActiveVehicleId = jobId,
                                Type = ActivityType.JobLocation,
                                Status = TrackingDataStatus.Pending
                            };
                            context.Add(locationRecord);
                            jobRecords.Add(locationRecord);
                        }

                        foreach (TrackingData record in jobRecords)
                        {
                            record.LocationDataId = jobLocation.Id;
                        }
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
    }
}
