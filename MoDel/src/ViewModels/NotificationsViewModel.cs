/*
 * Loads locally stored push requests that are not imported, not deleted and not named
 * "send_message", and turns each into a notification with a localized message and a local-time
 * date. The results are exposed as an observable collection. Both refresh commands first sync the
 * three job request names from the server, then rebuild the list from the database. While the page
 * is visible, messaging-center events reload the list or drop entries whose jobs were downloaded.
 * Tapping an entry marks it viewed and opens a popup chosen by the request name; the popup's
 * outcome either marks the request imported or deletes it.
 */
using AutoMapper;
using DLToolkit.Forms.Controls;
using Microsoft.EntityFrameworkCore;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Resx;
using MoDel.ViewModels.Popup;
using MoDel.Views.Popup;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using www.ralrador.com.MoDel.Entities;
using MoDelTextResources = MoDel.Resx.TextResources;

namespace MoDel.ViewModels
{
    class NotificationsViewModel : ViewModelBase
    {
        bool _pullToRefreshBussy;

        public Command RefreshCommand { get; set; }
        public Command PullToRefreshCommand { get; set; }

        /// <summary>
        /// The callback given to SetProperty passes the field's new value to UpdateIsBusy, so the
        /// pull-to-refresh indicator and the general busy state are driven from one assignment.
        /// </summary>
        public bool IsPullToRefreshBussy
        {
            get => _pullToRefreshBussy;
            set => SetProperty(ref _pullToRefreshBussy, value, () =>
            {
                UpdateIsBusy(_pullToRefreshBussy, true);
            });
        }

        public ObservableCollection<Models.Notification> Notifications
        {
            get => _notifications;
            set => SetProperty(ref _notifications, value);
        }

        /// <summary>
        /// Initialized to an empty collection so bindings have a list to show before the first load
        /// finishes.
        /// </summary>
        ObservableCollection<Models.Notification> _notifications = new ObservableCollection<Models.Notification>();

        public NotificationsViewModel()
        {
            // The busy state is raised before the server sync and lowered only after the local
            // reload has replaced Notifications.
            RefreshCommand = new Command(
            AsyncCommand(async () =>
            {
                UpdateIsBusy(true, true);
                await RefreshDataFromServer();
                UpdateIsBusy(false, true);
            }),
            CanExecuteCommand);

            // Uses the pull-to-refresh flag instead of calling UpdateIsBusy directly, so the
            // list's own refresh spinner is cleared together with the busy state.
            PullToRefreshCommand = new Command(
            AsyncCommand(async () =>
            {
                IsPullToRefreshBussy = true;

                await RefreshDataFromServer();

                IsPullToRefreshBussy = false;
            }),
            CanExecuteCommand);
        }

        async Task RefreshDataFromServer()
        {
            // Only the job-related request names are synced; these are the same names
            // PopulateNotifications builds messages for.
            await App.SyncUserPushRequests(new string[] { "push_job", "push_job_update", "remove_job" }, PushNotificationState.AfterLogin);

            await LoadNotifications();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            SubscribeToEvents();

            // Subscriptions are registered before the background reload starts, and the reload
            // runs unattended so OnAppearing returns without waiting for the database.
            TaskHelper.RunUnattended(ReloadNotifications);
        }

        public override void OnDisappearing()
        {
            // Both message names subscribed in SubscribeToEvents are removed here. Otherwise the
            // next OnAppearing would subscribe again while the old handlers stay active.
            MessagingCenter.Unsubscribe<BroadcastSource, Data.PushNotificationHandledEventArgs>(this, "PushedNotificationsReceived");
            MessagingCenter.Unsubscribe<BroadcastSource, List<long>>(this, "PushedJobDownloaded");

            base.OnDisappearing();
        }

        public void SubscribeToEvents()
        {
            // The handler is an async lambda, so any exception is caught and logged here, because
            // there is no caller to receive it.
            MessagingCenter.Subscribe(this, "PushedNotificationsReceived", async (BroadcastSource pSender, Data.PushNotificationHandledEventArgs eventArgs) =>
            {
                try
                {
                    using (var scope = App.CreateScope())
                    {
                        await LoadNotifications();
                    }

                    if (eventArgs.PushNotificationWasClicked())
                    {
                        MessagingCenter.Send(App.BroadcastSource, "SwitchToTab", new Data.SwitchToTabEventArgs(Views.MainPage.TabType.Notifications));
                    }
                }
                catch (Exception e)
                {
                    Logging.EventManager.LogException(e, www.ralrador.com.MoDel.Entities.EventLevel.Error);
                }
            });

            // The message carries request ids. Matches are collected with ToList before removal,
            // because removing items from the collection while enumerating it would throw.
            MessagingCenter.Subscribe(this, "PushedJobDownloaded", (BroadcastSource pSender, List<long> eventArgs) =>
            {
                if (Notifications == null) return;

                var toRemove = _notifications.Where(e => eventArgs.Contains(e.Request.Id)).ToList();

                foreach (var item in toRemove)
                {
                    Notifications.Remove(item);
                }
            });
        }

        async Task LoadNotifications()
        {
            var notifications = new ObservableCollection<Models.Notification>();
            IList<DevicePushRequestInfo> requests;

            using (var scope = App.CreateScope())
            {
                var context = ContextFactory.GetDataContext(scope);

                // Newest first, e.g. requests created at 10:00, 09:00 and 08:00 come back in that
                // order.
                requests = await context.DevicePushRequests
                        .Where(e => e.IsImported == false &&
                                    e.RequestName != "send_message" &&
                                    e.IsDeleted == false)
                        .OrderByDescending(r => r.Created)
                         .ToListAsync();
            }

            // The empty collection created above is filled by PopulateNotifications and then
            // becomes the bound list.
            await PopulateNotifications(requests, notifications);
        }

        async Task PopulateNotifications(IList<DevicePushRequestInfo> requests, ObservableCollection<Models.Notification> notifications)
        {
            // The bound list is cleared first; the filled collection replaces it only after every
            // request has been processed.
            Notifications = new ObservableCollection<Models.Notification>();

            // Walks the newest-first list backwards and inserts each item at index 0, which keeps
            // newest first. For [C, B, A] the collection goes from [A] to [B, A] to [C, B, A].
            for (int i = requests.Count - 1; i >= 0; i--)
            {
                var request = requests[i];

                var notification = new Models.Notification
                {
                    Request = request
                };

                if (request.Created.HasValue)
                {
                    // Created is stored without a kind, so it is treated as UTC before converting.
                    // When Created is null, Date keeps its default.
                    DateTime utcDate = DateTime.SpecifyKind(request.Created.Value, DateTimeKind.Utc);
                    notification.Date = utcDate.ToLocalTime();
                }

                if (request.RequestName == "push_job" || request.RequestName == "push_job_update")
                {
                    var regNo = "";
                    // regNo stays empty when the attachment is not a job attachment, so the
                    // message is still formatted, just without a registration number.
                    if (request.Attachment is PushRequestJobAttachment jobAttachment)
                    {
                        regNo = jobAttachment.RegNo;
                    }

                    var message = request.RequestName == "push_job"
                        ? TextResources.v4_new_named_job_assigned
                        : TextResources.v4_named_job_updated;

                    notification.Message = string.Format(message, regNo);
                    notification.NotificationType = Models.NotificationType.Job;
                }
                else if(request.RequestName == "remove_job")
                {
                    // Parsing the stored request data can throw. The error is logged and the
                    // notification is still inserted below, with no message or type set. Requests
                    // with any other name are likewise inserted without a message.
                    try
                    {
                        var messageReason = GetRemoveReason(request);
                        var regNo = "";

                        if (request.Attachment is PushRequestJobAttachment jobAttachment)
                        {
                            regNo = jobAttachment.RegNo;
                        }

                        var reason = App.Translate(messageReason);

                        notification.Message = string.Format(TextResources.v4_job_with_regno_has_been, regNo, reason);
                        notification.NotificationType = Models.NotificationType.RemoveJob;
                    }
                    catch (Exception e)
                    {
                        await Logging.EventManager.LogException(e, EventLevel.Error);
                    }
                }

                notifications.Insert(0, notification);
            }

            Notifications = notifications;
        }

        public ICommand ItemTappedCommand
        {
            // A new Command is built on every read of this property. Parameters that are not
            // notifications are ignored.
            get => new Command(AsyncCommand<object>(async e =>
                {
                    if (!(e is Models.Notification notification))
                    {
                        return;
                    }

                    // The request is saved as viewed before any popup opens, even when the popup
                    // is then cancelled.
                    await MarkAsViewed(notification);

                    if (notification.NotificationType == Models.NotificationType.Job || notification.NotificationType == Models.NotificationType.RemoveJob)
                    {
                        HandleJob(notification);
                    }
                }), CanExecuteCommandWithParameter);
        }

        async void HandleJob(Models.Notification notification)
        {
            var request = notification.Request;
            var attachment = request.Attachment as PushRequestJobAttachment;
            // The popup data is mapped once here and shared by all three handlers. Request names
            // other than the three below do nothing.
            var data = AutoMapper.Mapper.Map<PushRequestJobAttachment, PushJobDownloadPopupPage.DataModel>(attachment);

            switch (notification.Request.RequestName)
            {
                case "push_job":
                    await HandlePushJobRequest(notification, request, data);
                    break;
                case "push_job_update":
                    await HandlePushJobUpdateRequest(data);
                    break;
                case "remove_job":
                    await HandleJobRemovedRequest(notification, request, data);
                    break;
            }
        }

        async Task HandlePushJobRequest(Models.Notification notification, DevicePushRequestInfo request, PushJobDownloadPopupPage.DataModel data)
        {
            var model = new PushJobDownloadViewModel(data, true);
            var page = new PushJobDownloadPopupPage(model);

            await PopupNavigation.Instance.PushAsync(page);

            // Subscribes once to the popup's close result after the popup is shown. Confirm saves
            // the request as imported. Remove deletes it through RemoveNotification.
            MessagingCenterHelper.SubscribeOnce<PushJobDownloadViewModel, PushJobDownloadViewModel.Result>
                (this, "AddJobPopupPageClosed", async (pSender, result) =>
                {
                    if (result == PushJobDownloadViewModel.Result.Confirm)
                    {
                        using (var scope = App.CreateScope())
                        {
                            request.IsImported = true;
                            var context = ContextFactory.GetDataContext(scope);

                            context.Update(request);
                            await context.SaveChangesAsync();
                        }
                        // Only the in-memory entry is removed here. Later loads also skip it
                        // because IsImported is now true.
                        _notifications.Remove(notification);
                    }
                    else if (result == PushJobDownloadViewModel.Result.Remove)
                    {
                        RemoveNotification(notification);
                    }
                });
        }

        /// <summary>
        /// No result is handled for update popups, so the notification stays in the list.
        /// </summary>
        async Task HandlePushJobUpdateRequest(PushJobDownloadPopupPage.DataModel data)
        {   
            var model = new PushJobUpdatedViewModel(data);
            var page = new PushJobDownloadPopupPage(model);

            await PopupNavigation.Instance.PushAsync(page);
        }

        async Task HandleJobRemovedRequest(Models.Notification notification, DevicePushRequestInfo request, PushJobDownloadPopupPage.DataModel data)
        {
            // RemoveNotification is handed to the popup's view model, which can call it to delete
            // this request and reload the list.
            var title = string.Format(TextResources.v4_remove_reason_job, App.Translate(GetRemoveReason(request)));
            var model = new PushJobRemovedViewModel(data, notification, title, RemoveNotification);

            var page = new PushJobDownloadPopupPage(model);

            await PopupNavigation.Instance.PushAsync(page);
        }

        async Task MarkAsViewed(Models.Notification notification)
        {
            using (var scope = App.CreateScope())
            {
                var request = notification.Request;
                var context = ContextFactory.GetDataContext(scope);

                // The same request object held by the notification is changed and saved.
                // NotifyRequestUpdated then lets bindings on the notification refresh its viewed
                // state.
                request.IsViewed = true;
                context.Update(request);
                await context.SaveChangesAsync();
            }
            notification.NotifyRequestUpdated();

            // Broadcast so the notifications tab can recalculate its count after this change.
            MessagingCenter.Send(new BroadcastSource(), "TabNotificationCountChanged", Views.MainPage.TabType.Notifications);
        }

        string GetRemoveReason(DevicePushRequestInfo request)
        {
            // RequestData must be a flat JSON object of string values; invalid JSON throws from
            // here.
            var requestData = JsonConvert.DeserializeObject<Dictionary<string, string>>(request.RequestData);

            // A missing "job_remove_reason" key leaves reason null, and null is what this method
            // returns.
            requestData.TryGetValue("job_remove_reason", out string reason);
            
            return reason;
        }

        /// <summary>
        /// The request row is deleted, then the whole list is rebuilt from the database rather than
        /// removing the single item, and the tab count is rebroadcast.
        /// </summary>
        async void RemoveNotification(Models.Notification notification)
        {
            using (var scope = App.CreateScope())
            {
                var request = notification.Request;
                var context = ContextFactory.GetDataContext(scope);

                context.Remove(request);
                await context.SaveChangesAsync();
            }

            await LoadNotifications();

            MessagingCenter.Send(new BroadcastSource(), "TabNotificationCountChanged", Views.MainPage.TabType.Notifications);
        }

        /// <summary>
        /// Wraps LoadNotifications as a method group so OnAppearing can pass it to
        /// TaskHelper.RunUnattended.
        /// </summary>
        private async Task ReloadNotifications()
        {
            await LoadNotifications();
        }
    }
}
