using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.EntityFrameworkCore;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Views;
using Xamarin.Forms;
using TabType = MoDel.Views.MainPage.TabType;

namespace MoDel.ViewModels
{
    /// <summary>
    /// The main screen: one tab per MainPage.TabType, each holding its view, and the bar that
    /// switches them. Only the current tab's view is told that it appears.
    /// </summary>
    public class MainPageViewModel : ViewModelBase
    {
        /// <summary>
        /// One tab of the bar: its view, its icon, and the count of unread items it shows.
        /// </summary>
        public class TabItem : BindableViewModelBase
        {
            bool _isCurrent;
            int _newsCount;

            public TabItem(TabType type, CarouselContentViewBase content, string icon)
            {
                Type = type;
                TabContent = content;
                TabIcon = icon;
            }

            public TabType Type { get; }
            public CarouselContentViewBase TabContent { get; }
            public string TabIcon { get; }

            public bool IsCurrent
            {
                get => _isCurrent;
                set => SetProperty(ref _isCurrent, value);
            }

            public int NewsCount
            {
                get => _newsCount;
                set => SetProperty(ref _newsCount, value, () => OnPropertyChanged(nameof(HasNews)));
            }

            public bool HasNews => NewsCount > 0;
        }

        TabItem _currentTab;

        public MainPageViewModel(MainPage page)
        {
            Tabs = new ObservableCollection<TabItem>
            {
                new TabItem(TabType.Home, new HomeView(page), "tab_home.png"),
                new TabItem(TabType.Notifications, new NotificationsView(page), "tab_notifications.png"),
                new TabItem(TabType.Expenses, new ExpensesView(page), "tab_expenses.png"),
                new TabItem(TabType.Messages, new MessagesView(page), "tab_messages.png"),
                new TabItem(TabType.CompoundStopover, new CompoundStopoverView(page), "tab_compound_stopover.png"),
                new TabItem(TabType.Settings, new SettingsView(page), "tab_settings.png")
            };
            // The first tab is current from the start; the page's own appearing reaches its view.
            _currentTab = Tabs[0];
            _currentTab.IsCurrent = true;

            TabClickedCommand = new Command<TabItem>(tab => SwitchTo(tab));

            MessagingCenter.Subscribe<BroadcastSource, SwitchToTabEventArgs>(this, "SwitchToTab",
                (source, args) => App.BeginInvokeOnMainThread(() => SwitchTo(args.TabType)));
            MessagingCenter.Subscribe<BroadcastSource, TabType>(this, "TabNotificationCountChanged",
                (source, type) => TaskHelper.RunUnattended(() => UpdateNewsCount(type)));
            // Pushed jobs and messages change both counts, whichever tab shows.
            MessagingCenter.Subscribe<BroadcastSource, PushNotificationHandledEventArgs>(this, MessagingCenterKeys.PushedNotificationsReceived,
                (source, args) => TaskHelper.RunUnattended(LoadAsync));
        }

        public ObservableCollection<TabItem> Tabs { get; }

        public TabItem CurrentTab
        {
            get => _currentTab;
            set => SwitchTo(value);
        }

        public ICommand TabClickedCommand { get; }

        public override async Task LoadAsync()
        {
            await UpdateNewsCount(TabType.Notifications);
            await UpdateNewsCount(TabType.Messages);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _currentTab?.TabContent.NotifyAppearanceChanging(CarouselContentViewBase.Appearance.Appearing);
            // The counts change while other pages show (a chat read, a notification looked at).
            TaskHelper.RunUnattended(LoadAsync);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            _currentTab?.TabContent.NotifyAppearanceChanging(CarouselContentViewBase.Appearance.Disappearing);
        }

        void SwitchTo(TabType type)
        {
            SwitchTo(Tabs.FirstOrDefault(t => t.Type == type));
        }

        void SwitchTo(TabItem tab)
        {
            if (tab == null || tab == _currentTab)
                return;

            var previous = _currentTab;
            previous.IsCurrent = false;
            tab.IsCurrent = true;
            _currentTab = tab;
            OnPropertyChanged(nameof(CurrentTab));

            previous.TabContent.NotifyAppearanceChanging(CarouselContentViewBase.Appearance.Disappearing);
            tab.TabContent.NotifyAppearanceChanging(CarouselContentViewBase.Appearance.Appearing);
        }

        /// <summary>
        /// Notifications count the push requests the driver has not looked at yet, Messages the
        /// chat messages not yet read; the other tabs show no count.
        /// </summary>
        async Task UpdateNewsCount(TabType type)
        {
            var tab = Tabs.FirstOrDefault(t => t.Type == type);
            if (tab == null)
                return;

            try
            {
                int count;
                using (var scope = App.CreateScope())
                {
                    var context = ContextFactory.GetDataContext(scope);
                    switch (type)
                    {
                        case TabType.Notifications:
                            count = await context.DevicePushRequests
                                .CountAsync(r => r.IsImported == false && r.RequestName != "send_message" && r.IsDeleted == false && r.IsViewed == false);
                            break;
                        case TabType.Messages:
                            // Only the jobs on the phone, as the messages tab lists them.
                            var chats = await context.Vehicles.Select(v => v.BaseUniqueId ?? v.UniqueId).ToListAsync();
                            count = await context.ChatMessages.CountAsync(m => !m.IsViewed && m.VehicleGuid != null && chats.Contains(m.VehicleGuid.Value));
                            break;
                        default:
                            count = 0;
                            break;
                    }
                }
                App.BeginInvokeOnMainThread(() => tab.NewsCount = count);
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
            }
        }
    }
}
