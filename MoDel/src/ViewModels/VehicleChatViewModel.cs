/*
 * Shows the chat for one vehicle, keyed by its base unique id, or by its own id when there is
 * none, and lets the driver send messages to it. Sending goes through the service, downloads the
 * latest messages into the local database and then calls UpdateChat. UpdateChat reads that
 * vehicle's messages from the local database, marks them as viewed and appends only the ones not
 * yet displayed. While the page is visible, a "PushedNotificationsReceived" message reloads the
 * chat the same way. Each append asks the view, through the callback from the constructor, to
 * scroll to the last index.
 */
using Microsoft.EntityFrameworkCore;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Models;
using MoDel.Resx;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.ViewModels
{
    public class VehicleChatViewModel : ViewModelBase
    {
        public VehicleDetailsShort Vehicle { get; set; }

        private ObservableCollection<ChatMessageView> _messages;
        public ObservableCollection<ChatMessageView> Messages
        {
            get => _messages;
            set => SetProperty(ref _messages, value);
        }

        private string _newMessage;
        public string NewMessage {
            get => _newMessage;
            set => SetProperty(ref _newMessage, value);
        }

        private bool _headerVisible = true;
        public bool HeaderVisible
        {
            get => _headerVisible;
            set => SetProperty(ref _headerVisible, value);
        }

        private Command _sendCommand;
        public Command SendCommand {
            get => _sendCommand;
            set => SetProperty(ref _sendCommand, value);
        }

        private Command<bool> _keyboardToggled;
        public Command<bool> KeyboardToggled
        {
            get => _keyboardToggled;
            set => SetProperty(ref _keyboardToggled, value);
        }

        /// <summary>
        /// Supplied by the view and called with the index of the last message after each collection
        /// change.
        /// </summary>
        private Action<int> _scrollToBottomEvent;

        private string _error;

        public string Error
        {
            get => _error;
            set => SetProperty(ref _error, value);
        }

        public VehicleChatViewModel(VehicleDetailsShort vehicleDetails, Action<int> scrollToBottomEvent) {
            Vehicle = vehicleDetails;
            _scrollToBottomEvent = scrollToBottomEvent;

            SendCommand = new Command(async () =>
            {
                // An empty or null message is ignored without touching the busy state or the
                // error.
                if (string.IsNullOrEmpty(NewMessage)) return;
                
                UpdateIsBusy(true, true);
                // Re-evaluates the !IsBusy check so the send button is disabled until the send
                // finishes.
                SendCommand.ChangeCanExecute();
                Error = null;
                
                using (var scope = App.CreateScope())
                {
                    DataContext context = ContextFactory.GetDataContext(scope);
                    try
                    {
                        // Uses the same vehicle key as UpdateChat, so the sent message is stored
                        // under the conversation being displayed.
                        await ServiceHelper.Using<XamarinServiceClient, MobileMessageView>(async client => await client.SendMessageAsync(NewMessage, Vehicle.BaseUniqueId ?? Vehicle.UniqueId));
                        await MessageDownloadHelper.DownloadLatestMessages(context);
                        // The input is cleared only after the send and download succeed, so a
                        // failed message stays in the box for another try.
                        NewMessage = "";
                        await UpdateChat(context);
                    }
                    catch (Exception e)
                    {
                        ServiceHelper.ServiceStatus status = ServiceHelper.CheckExceptionServiceUnreachable(e);
                        // Shows the service-unreachable text when the exception is classed as
                        // Unreachable, and the connectivity text for every other failure.
                        Error = status == ServiceHelper.ServiceStatus.Unreachable ? TextResources.v4_service_unreachable : TextResources.check_internet_connection;
                        await EventManager.LogException(e);
                    }
                }
                
                UpdateIsBusy(false, true);
                SendCommand.ChangeCanExecute();
            }, () => !IsBusy);

            KeyboardToggled = new Command<bool>((b) => {
                // A true argument means the keyboard is shown, and the header is hidden to make
                // room.
                HeaderVisible = !b;
            });
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            // Loads right away, then again on every push notification until OnDisappearing
            // unsubscribes.
            LoadChat();
            
            MessagingCenter.Subscribe<BroadcastSource, PushNotificationHandledEventArgs>(this, "PushedNotificationsReceived",
                (BroadcastSource source, PushNotificationHandledEventArgs args) =>
                {
                    LoadChat();
                });
        }

        /// <summary>
        /// An exception escaping an async void method can't be caught by its callers, so every
        /// failure is caught and logged here.
        /// </summary>
        private async void LoadChat()
        {
            try
            {
                using (var scope = App.CreateScope())
                {
                    DataContext context = ContextFactory.GetDataContext(scope);
                    await UpdateChat(context);
                }
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
            }
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<BroadcastSource, PushNotificationHandledEventArgs>(this, "PushedNotificationsReceived");
        }

        public async Task UpdateChat(DataContext context) {
            // Vehicles with a base id share that base's conversation. Otherwise the vehicle's own
            // id is used.
            Guid vehicleGuid = Vehicle.BaseUniqueId ?? Vehicle.UniqueId;
            // Messages whose DriverGuid matches the signed-in identity are flagged as the user's
            // own. The date is formatted in local time, e.g. "05/03/2021 @ 14:07".
            Guid currentGuid = App.CurrentIdentity.Guid;
            
            // new query, get id of vehicle and get messages from db
            List<ChatMessageView> messages = await context.ChatMessages
                .Where(cm => cm.VehicleGuid == vehicleGuid)
                .Select(cm => new ChatMessageView
            {
                Guid = cm.Guid,
                Author = cm.AuthorName,
                DateString = cm.CreatedAt.ToLocalTime().ToString("dd/MM/yyyy @ HH:mm"),
                Message = cm.Message,
                IsMyMessage = cm.DriverGuid == currentGuid
            }).ToListAsync();

            // Runs on every refresh, so any message that arrives while the chat is open is marked
            // as viewed right away.
            await MarkAsReadForCurrentVehicle(context);

            // The collection is created on the first load only. This way the scroll handler is
            // attached only once.
            if (Messages == null) {
                Messages = new ObservableCollection<ChatMessageView>();

                // this handler is initialize for only 1 time
                // every change in data collection will also trigger this action
                Messages.CollectionChanged += (object sender, NotifyCollectionChangedEventArgs e) => {
                    _scrollToBottomEvent(Messages.Count - 1);
                };
            }

            // refreshes chat view when new message came in
            List<ChatMessageView> newMessages = messages.GetRange(Messages.Count, messages.Count - Messages.Count);
            // Only the tail past the current count is added. For example, with 3 displayed and 5
            // loaded, GetRange(3, 2) appends the last two. This relies on messages only being
            // added and the query order staying the same.
            foreach (var message in newMessages)
                Messages.Add(message);
        }

        public async Task MarkAsReadForCurrentVehicle(DataContext context)
        {
                // Both ids are compared as upper-case text in the raw query.
                string vehicleGuid = (Vehicle.BaseUniqueId ?? Vehicle.UniqueId).ToString().ToUpper();
                string userGuid = App.CurrentIdentity.Guid.ToString().ToUpper();
            
                string query = "UPDATE tChatMessage set IsViewed = 1 WHERE UserGuid = {0} AND VehicleGuid = {1} AND IsViewed = 0";
            
                // The {0} and {1} placeholders are filled with the two strings as database
                // parameters, in that order: user, then vehicle.
                await context.Database.ExecuteSqlRawAsync(query, userGuid, vehicleGuid);
        }
        
        /// <summary>
        /// Unlike the other commands in these view models, no can-execute check is passed here. The
        /// helper comes from a fresh scope that is disposed after the popup call returns.
        /// </summary>
        public ICommand OpenFactoryOptionsCommand => new Command(AsyncCommand(async () =>
        {
            using (var scope = App.CreateScope()) {
                VehicleHelper vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                await vehicleHelper.OpenVehicleOptionsPopupFor(Vehicle.Id);
            }
        }));
    }
}
