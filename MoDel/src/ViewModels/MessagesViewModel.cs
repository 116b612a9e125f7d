/*
 * Lists the driver's vehicles for the messages tab, grouped into today's jobs and later jobs, with
 * the unread chat count of each. ReloadView rebuilds the list from the local database, and
 * RefreshDataFromServer downloads the newest messages first. OnAppearing reloads the list and
 * subscribes to pushed notifications so that the list reloads while the tab shows; OnDisappearing
 * removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Shared.Extensions;
using MoDel.Views;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.ViewModels
{
    /// <summary>
    /// The messages tab: the driver's vehicles, each with the count of chat messages not read yet;
    /// tapping one opens its chat.
    /// </summary>
    public class MessagesViewModel : ViewModelBase
    {
        /// <summary>
        /// The short vehicle details, copied by AutoMapper, plus the number of unread messages for
        /// the vehicle's chat.
        /// </summary>
        public class MessageDetails : VehicleDetailsShort
        {
            public int NewMessageCount { get; set; }
            public bool HasNewMessages => NewMessageCount > 0;
        }

        /// <summary>
        /// Forwarded to UpdateIsBusy whenever it changes, so a pull-to-refresh marks the whole view
        /// model busy.
        /// </summary>
        bool _pullToRefreshBussy;
        ObservableCollection<VehicleDetailsList> _vehicles = new ObservableCollection<VehicleDetailsList>();

        public MessagesViewModel()
        {
            // RefreshDataFromServer catches download failures itself and then still reloads, so
            // the flag is cleared after a failed refresh as well.
            PullToRefreshCommand = new Command(AsyncCommand(async () =>
                {
                    IsPullToRefreshBussy = true;
                    await RefreshDataFromServer();
                    IsPullToRefreshBussy = false;
                }),
                CanExecuteCommand);

            ItemTappedCommand = new Command<MessageDetails>(AsyncCommand<MessageDetails>(async details =>
                await Navigation.PushAsync(new VehicleChatPage(details))), CanExecuteCommandWithParameter);

            OpenFactoryOptionsCommand = new Command<MessageDetails>(AsyncCommand<MessageDetails>(async details =>
            {
                // The scope lives until the popup call has finished, so the helper's services stay
                // valid while it runs.
                using var scope = App.CreateScope();
                var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                await vehicleHelper.OpenVehicleOptionsPopupFor(details.Id);
            }), CanExecuteCommandWithParameter);
        }

        /// <summary>
        /// The list stays shown; with no vehicles its empty view says there are no messages.
        /// </summary>
        public bool HasAnyJob => true;

        public ObservableCollection<VehicleDetailsList> Vehicles
        {
            get => _vehicles;
            set => SetProperty(ref _vehicles, value);
        }

        public Command PullToRefreshCommand { get; }
        public ICommand ItemTappedCommand { get; }
        public ICommand OpenFactoryOptionsCommand { get; }

        public bool IsPullToRefreshBussy
        {
            get => _pullToRefreshBussy;
            set => SetProperty(ref _pullToRefreshBussy, value, () => UpdateIsBusy(_pullToRefreshBussy));
        }

        public override async Task LoadAsync()
        {
            await ReloadView();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Counts change while a chat is read, so the list is rebuilt each time the tab shows,
            // and whenever pushed messages arrive while it shows.
            MessagingCenter.Subscribe<BroadcastSource, PushNotificationHandledEventArgs>(this, MessagingCenterKeys.PushedNotificationsReceived,
                (source, args) => TaskHelper.RunUnattended(ReloadView));
            TaskHelper.RunUnattended(ReloadView);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Without this, the handler would keep reloading a hidden tab; OnAppearing subscribes
            // again each time the tab shows.
            MessagingCenter.Unsubscribe<BroadcastSource, PushNotificationHandledEventArgs>(this, MessagingCenterKeys.PushedNotificationsReceived);
        }

        async Task RefreshDataFromServer()
        {
            try
            {
                using (var scope = App.CreateScope())
                {
                    // The download uses its own scope's data context, and ReloadView later reads
                    // through a fresh scope.
                    await MessageDownloadHelper.DownloadLatestMessages(ContextFactory.GetDataContext(scope));
                }
            }
            catch (Exception e)
            {
                // A failed download is logged at the Caught level, and the list is still rebuilt
                // from what is stored locally.
                await EventManager.LogException(e, EventLevel.Caught);
            }
            await ReloadView();
        }

        /// <summary>
        /// Vehicles due today come first, then the others; within a group the latest required
        /// date comes first, as on the home tab.
        /// </summary>
        public async Task ReloadView()
        {
            try
            {
                using var scope = App.CreateScope();
                var entityCache = ContextFactory.GetService<EntityCache>(scope);
                var context = entityCache.Context;
                var vehicleIds = await context.Vehicles.Select(v => v.Id).ToListAsync();
                // The unread messages are counted per chat GUID in one grouped query, so the loop
                // below needs no further query per vehicle.
                var unread = await context.ChatMessages.Where(m => !m.IsViewed && m.VehicleGuid != null)
                    .GroupBy(m => m.VehicleGuid)
                    .Select(g => new { VehicleGuid = g.Key, Count = g.Count() })
                    .ToListAsync();

                var today = DateTime.Now.Date;
                var todaysJobs = new VehicleDetailsList { Key = TextResources.v4_todays_jobs };
                var futureJobs = new VehicleDetailsList { Key = TextResources.v4_future_jobs };
                var vehicles = new List<MessageDetails>();
                foreach (var vehicleId in vehicleIds)
                {
                    // A vehicle with no cached details is left out of the list.
                    var vehicleDetail = await entityCache.GetVehicleDetails<VehicleDetailsShort>(vehicleId);
                    if (vehicleDetail == null)
                        continue;

                    var details = Mapper.Map<MessageDetails>(vehicleDetail);
                    // A chat belongs to BaseUniqueId when it is set and to UniqueId otherwise, the
                    // same key the main page uses for the Messages tab count.
                    Guid chatGuid = details.BaseUniqueId ?? details.UniqueId;
                    // A vehicle whose chat has no unread messages has no group in the query result
                    // and gets 0.
                    details.NewMessageCount = unread.FirstOrDefault(u => u.VehicleGuid == chatGuid)?.Count ?? 0;
                    vehicles.Add(details);
                }

                vehicles.Sort((v1, v2) =>
                {
                    // The arguments are swapped, so later required dates sort first; a tie is
                    // broken by DeliveryTimeOrder in ascending order.
                    int result = v2.RequiredDateValue.Compare(v1.RequiredDateValue);
                    if (result != 0)
                        return result;
                    return v1.DeliveryTimeOrder.Compare(v2.DeliveryTimeOrder);
                });

                foreach (var details in vehicles)
                {
                    // A vehicle with no required date, or one dated any other day, goes into the
                    // later-jobs group.
                    if (details.RequiredDateValue.HasValue && details.RequiredDateValue.Value.Date == today)
                        todaysJobs.Add(details);
                    else
                        futureJobs.Add(details);
                }

                var groups = new ObservableCollection<VehicleDetailsList>();
                // Empty groups are left out, so with no vehicles the collection is empty and the
                // list's empty view shows.
                if (todaysJobs.Count > 0)
                    groups.Add(todaysJobs);
                if (futureJobs.Count > 0)
                    groups.Add(futureJobs);

                // The whole collection is replaced in a single step, so the view rebinds once
                // rather than once for each item added.
                Vehicles = groups;
            }
            catch (Exception e)
            {
                // The previous list stays on screen.
                await EventManager.LogException(e, EventLevel.Caught);
            }
        }
    }
}
