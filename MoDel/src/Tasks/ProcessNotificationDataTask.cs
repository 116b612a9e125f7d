/*
 * Fetches pushed device requests for the signed-in user from the service, stores them locally,
 * applies their effects and then reports them as read. DoInBackground builds a start time from
 * per-user preferences, downloads the requests since then, records the newest time per request
 * name and passes the list to ProcessNotificationData. That method saves job and remove-job
 * requests, closes vehicles and deletes pushed jobs for removed jobs, upserts PushedJob rows, and
 * downloads messages and vehicle data. It then shows a snackbar and broadcasts the result on the
 * main thread. Several helpers open their own scopes and save independently of the main data
 * context.
 */
using AutoMapper;
using www.ralrador.com.MoDel.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Data;
using MoDel.Shared.Extensions;
using MoDel.Extensions;
using XF.Material.Forms.UI.Dialogs;
using MoDel.Logging;
using MoDel.Resx;

namespace MoDel.Tasks
{

    public class ProcessNotificationDataTask : TaskBase
    {
        #region Constants

        /// <summary>
        /// Used as ReEnqueueDelay, so a failed run that is re-enqueued waits two minutes.
        /// </summary>
        static readonly TimeSpan SEND_INTERVAL = TimeSpan.FromMinutes(2);

        /// <summary>
        /// Used both to write and to parse the stored last-push times, so they keep only whole
        /// seconds and must stay in the same format on both sides.
        /// </summary>
        static readonly string DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        #endregion

        /// <summary>
        /// Supplies the request names, job guid and notification state for the fetch, the popup
        /// decision and the broadcast.
        /// </summary>
        private PushedNotificationsEventArgs _args;

        /// <summary>
        /// Set only in the security-fault catch of DoInBackground, and read by ReEnqueueOnError.
        /// </summary>
        private bool _sessionExpired;

        public ProcessNotificationDataTask(PushedNotificationsEventArgs args)
            : base("Process received notification task")
        {
            _args = args;
        }

        #region Overrides

        public override bool ReEnqueueOnSuccess => false;

        // A stale session is not tried again: the next login starts a fresh sync.
        public override bool ReEnqueueOnError => !_sessionExpired;

        public override TimeSpan ReEnqueueDelay => SEND_INTERVAL;

        protected override async Task<bool> DoInBackground(params object[] args)
        {
            // A null result means no usable stored time, and it is passed to the service as is.
            var startDate = GetLastPushRequestTime(_args.RequestNames);
            // The stored times are parsed without a kind, so they are marked as UTC before they
            // are sent.
            startDate = startDate?.SpecifyKindUTC();

            // Get push requests; a security fault (the session is no longer valid) puts the login page back once
            DevicePushRequestInfo[] requests;
            try
            {
                requests = await ServiceHelper.Using<XamarinServiceClient, DevicePushRequestInfo[]>(async client =>
                    await client.GetPushRequestsForUserAsync(App.OsType, _args.RequestNames, startDate, _args.JobGuid)
                );
            }
            catch (System.ServiceModel.FaultException<MoDel.Framework.Faults.SecurityFault> e)
            {
                _sessionExpired = true;
                App.HandleServiceSecurityException(e);
                // Rethrown after the login handling, so the run ends as an error, and
                // _sessionExpired suppresses the retry.
                throw;
            }

            // Runs before processing, so the stored times advance even if processing later fails;
            // a later fetch still reaches back one day from them.
            UpdateLastPushRequestTime(requests);

            var success = true;

            // With no requests, nothing is saved or acknowledged and the run counts as a success.
            if (requests != null && requests.Length > 0)
            {
                // Process the notification data
                success = await ProcessNotificationData(requests);

                // Notify the server that these requests have been handled.
                var ids = requests.Select(r => r.Guid).Distinct().ToArray();
                // Acknowledgement happens only after processing returns, so an exception in
                // processing leaves the requests unread on the server.
                await ServiceHelper.Using<XamarinServiceClient>(async client =>
                {
                    await client.NotifyNotificationsReadAsync(ids);
                });
            }

            return success;
        }

        #endregion

        #region Data processing

        async Task<bool> ProcessNotificationData(DevicePushRequestInfo[] rawRequests)
        {
            // These are declared outside the scope because the vehicle download, popup and
            // broadcast run after the data context is disposed.
            var vehicleGuidsToUpdate = new List<Guid>();
            var removedJobsGuids = new List<Guid>();
            var removeJobRequests = new List<DevicePushRequestInfo>();
            var savedNotifications = new List<DevicePushRequestInfo>();

            using (var scope = App.CreateScope())
            {
                var context = ContextFactory.GetDataContext(scope);

                // Works on mapped copies, so flags such as IsDeleted set below do not touch the
                // array the caller used for the stored times.
                var requests = FormatRequests(rawRequests);

                removeJobRequests = requests.Where(r => r.RequestName == "remove_job").ToList();
                var jobRequests = requests.Where(r => r.RequestName == "push_job" || r.RequestName == "push_job_update").ToList();

                foreach (var request in removeJobRequests)
                {
                    // A remove request whose vehicle no longer exists locally is flagged, which
                    // keeps it out of savedNotifications; its attachment guid is still used for
                    // the removals below.
                    var vehicleAlreadyRemoved = !context.Vehicles.Where(v => v.BaseUniqueId == request.VehicleGuid).Any();
                    if (vehicleAlreadyRemoved) request.IsDeleted = true;
                }

                // Example: push_job created at 10:05 and remove_job at 10:00 are saved in the
                // order remove_job, push_job.
                savedNotifications = jobRequests.Union(removeJobRequests).Where(j => !j.IsDeleted).OrderBy(j => j.Created).ToList();

                // Only tracked here, and written by the SaveChangesAsync further down, after the
                // removal helpers have already saved in their own scopes.
                await context.AddRangeAsync(savedNotifications);

                removedJobsGuids = removeJobRequests.Select(j => j.Attachment.Guid).Distinct().ToList();

                if (removedJobsGuids.Count > 0)
                {
                    // These three helpers each use a separate scope and save on their own; the
                    // first two catch and log their own exceptions.
                    await RemoveVehicles(removedJobsGuids);
                    await RemovePushedJobsItems(removedJobsGuids);
                    await RemoveOtherNotificationForJobs(removeJobRequests);
                }

                // Handle job notifications
                vehicleGuidsToUpdate = HandlePushJobs(jobRequests, context);

                // Check if we have messages to download
                var containsMessageRequest = requests.Where(r => r.RequestName == "send_message").Any();

                // Commits the new notifications and the PushedJob upserts together.
                await context.SaveChangesAsync();

                // Runs after the save and reuses this context before the scope is disposed.
                if (containsMessageRequest) await HandleMessages(context);
            }

            // Download updated vehicles
            await DownloadVehicles(vehicleGuidsToUpdate);

            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                // Called on the main thread because it shows UI, and it receives only the saved
                // requests, not the flagged remove requests.
                ShowJobPopupIfNeeded(savedNotifications, _args);

                // Notify the notification state changed
                var args = new PushNotificationHandledEventArgs(savedNotifications, _args.State);
                MessagingCenter.Send(App.BroadcastSource, "PushedNotificationsReceived", args);
            });

            // Always returns true; errors surface only as exceptions.
            return true;
        }

        List<DevicePushRequestInfo> FormatRequests(DevicePushRequestInfo[] requests)
        {
            // AutoMapper maps the list onto new DevicePushRequestInfo objects, so later changes
            // affect the copies.
            return Mapper.Map<List<DevicePushRequestInfo>, List<DevicePushRequestInfo>>(requests.ToList());
        }


        /// <summary>
        /// Removes all other stored notifications for the vehicles of the given remove-job notifications
        /// </summary>
        async Task RemoveOtherNotificationForJobs(List<DevicePushRequestInfo> removeJobNotifications)
        {
            // Keeps one request per vehicle, the one with the highest Id. Example: remove requests
            // with Ids 5 and 7 for the same vehicle leave only Id 7, and the ordering has no
            // effect on that choice.
            var notificationIds = removeJobNotifications.OrderByDescending(n => n.Created).GroupBy(n => n.VehicleGuid).Select(n => n.Max(i => i.Id));
            var notifications = removeJobNotifications.Where(n => notificationIds.Contains(n.Id));

            using (var scope = App.CreateScope())
            {
                var context = ContextFactory.GetDataContext(scope);

                foreach (var notification in notifications)
                {
                    // Deletes every stored request for that vehicle except the chosen request
                    // itself, as matched by Guid.
                    var otherNotifications = context.DevicePushRequests.Where(r => r.VehicleGuid == notification.VehicleGuid && r.Guid != notification.Guid);
                    context.RemoveRange(otherNotifications);
                }

                await context.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Maps each push_job or push_job_update request to a PushedJob and upserts it by Id, so a
        /// repeated job replaces the earlier row. The returned ids may contain duplicates and are
        /// later used for the vehicle download.
        /// </summary>
        List<Guid> HandlePushJobs(List<DevicePushRequestInfo> requests, DataContext context)
        {
            var vehicleGuidsToUpdate = new List<Guid>();

            // Walk the incoming requests in reverse order
            for (int i = (requests.Count - 1); i >= 0; --i)
            {
                var dpr = requests[i];

                // Create and save a new PushedJob entity
                var entity = Mapper.Map<PushedJob>(dpr);
                context.AddOrUpdate(entity, entity.Id);

                // Add to our list of job guids
                vehicleGuidsToUpdate.Add(entity.Id);
            }

            return vehicleGuidsToUpdate;
        }

        async Task HandleMessages(DataContext context)
        {
            await MessageDownloadHelper.DownloadLatestMessages(context);
        }

        /// <summary>
        /// Failures of the vehicle download are written to the console only, so the task still
        /// succeeds.
        /// </summary>
        async Task DownloadVehicles(List<Guid> guidsToUpdate)
        {
            try
            {
                var downloadHelper = new VehicleDownloadHelper();

                // Download new data in the background
                await downloadHelper.UpdateVehicleData(guidsToUpdate);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }

        async Task RemoveVehicles(List<Guid> removedJobsGuids)
        {
            var lookupScope = App.CreateScope();
            // The ids are read in a short-lived scope and materialised with ToList before that
            // scope is disposed.
            var vehicles = ContextFactory.GetDataContext(lookupScope).Vehicles.Where(v => v.BaseUniqueId != null && removedJobsGuids.Contains((Guid)v.BaseUniqueId)).Select(v => new { v.Id, v.BaseUniqueId }).ToList();
            lookupScope.Dispose();

            try
            {
                using (var scope = App.CreateScope())
                {
                    var context = ContextFactory.GetDataContext(scope);
                    var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);

                    // Each vehicle is closed inside a transaction and then announced as removed;
                    // an exception stops the loop for the remaining vehicles and is logged below.
                    foreach (var vehicle in vehicles)
                    {
                        await context.CallInTransaction(vehicleHelper.CloseVehicle(vehicle.Id, true));
                        await vehicleHelper.NotifyVehicleRemoved(vehicle.BaseUniqueId.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                await EventManager.LogException(ex);
            }
        }

        async Task RemovePushedJobsItems(List<Guid> removedJobsGuids)
        {
            try
            {
                using (var scope = App.CreateScope())
                {
                    var context = ContextFactory.GetDataContext(scope);

                    // Matches PushedJob rows whose Id equals a removed job's attachment guid, the
                    // same key HandlePushJobs uses for its upserts.
                    var pushedJobs = context.PushedJobs.Where(j => removedJobsGuids.Contains(j.Id)).ToList();

                    // Saves only when something matched, so an empty match does no database write.
                    if (pushedJobs.Count > 0)
                    {
                        context.RemoveRange(pushedJobs);
                        await context.SaveChangesAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                await EventManager.LogException(ex);
            }
        }

        static void ShowJobPopupIfNeeded(List<DevicePushRequestInfo> requests, PushedNotificationsEventArgs args)
        {
            try
            {
                var containsPushJob = requests.Any(request => request.RequestName == "push_job");
                var containsPushJobUpdate = requests.Any(request => request.RequestName == "push_job_update");

                // Shows the popup only for job requests, only when the app was running or the
                // notification was tapped, and only if the JobNotificationShowPopup preference is
                // on; it defaults to on.
                if ((containsPushJob || containsPushJobUpdate) && (args.NotificationReceivedWhileAppRunning() || args.PushNotificationWasClicked()) && Preferences.Get("JobNotificationShowPopup", true))
                {
                    // The update title wins when both kinds are present. The call is not awaited,
                    // so the method returns without waiting for the snackbar.
                    MaterialDialog.Instance.SnackbarAsync(containsPushJobUpdate ? TextResources.v4_push_job_updated_title : TextResources.v4_push_job_title, TextResources.ok_upper, 15000);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }

        #endregion

        #region LastPush

        void UpdateLastPushRequestTime(DevicePushRequestInfo[] requests)
        {
            // A null response from the service leaves the stored times unchanged.
            if (requests == null) return;

            // Example: two push_job requests created at 08:00 and 09:15 store 09:15 for push_job.
            var requestsLastDates = requests.GroupBy(r => r.RequestName).Select(r => new { RequestName = r.Key, Date = r.Max(i => i.Created) });
            var userGuid = App.CurrentIdentity.Guid.ToString();

            foreach (var request in requestsLastDates)
            {
                var requestTime = request.Date.Value.ToString(DATETIME_FORMAT, CultureInfo.InvariantCulture);
                // Stored per user by passing the identity guid as the shared preferences name,
                // which matches the lookup in GetLastPushRequestTime.
                Preferences.Set("notification_type_" + request.RequestName, requestTime, userGuid);
            }
        }

        static DateTime? GetLastPushRequestTime(string[] requests)
        {
            // The array is copied so that the job names added below do not change the caller's
            // array.
            var requestNames = requests != null ? requests.ToList() : null;
            var defaultRequests = new List<string> { "push_job", "push_job_update", "remove_job", "send_message", "request_diagnostics" };
            var jobNotifications = new List<string> { "push_job", "push_job_update", "remove_job" };

            // When any job notification is requested, fetch all job notification types
            if (requestNames != null && requestNames.Where(r => jobNotifications.Contains(r)).Any())
            {
                // Example: a request for only remove_job also checks push_job and push_job_update,
                // so the three job types share one start time.
                var notificationsToInclude = jobNotifications.Where(n => !requestNames.Contains(n));
                requestNames.AddRange(notificationsToInclude);
            }

            // With no names given, the start time is taken across all five known request types.
            if (requestNames == null) requestNames = defaultRequests;

            var userGuid = App.CurrentIdentity.Guid.ToString();

            // The stored times are per request name, and the earliest fetch start is the latest of
            // them minus one day. Example: push_job stored at 2024-01-10 08:00 and send_message at
            // 2024-01-12 09:30 gives 2024-01-11 09:30. An unparseable value becomes
            // default(DateTime) and is not shifted by a day.
            var lastDate = requestNames.Select(n => Preferences.Get("notification_type_" + n, null, userGuid))
                .Where(n => n != null)
                .Select(n =>
                {
                    if (!DateTime.TryParseExact(n, DATETIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                        return default(DateTime);

                    // 1 day overlap in case some is generated during fetch
                    date = date.AddDays(-1);
                    return date;
                }).DefaultIfEmpty().Max();

            // When nothing is stored, or no stored value parses, the maximum is default(DateTime)
            // and the result is null.
            return lastDate == default(DateTime) ? (DateTime?)null : lastDate;
        }

        #endregion
    }
}
