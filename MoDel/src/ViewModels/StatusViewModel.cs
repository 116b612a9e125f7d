/*
 * Builds a list of diagnostic rows for a status screen: user, device, screen, version, server
 * status, location, endpoint, storage use and error count. LoadAsync fills the fixed rows right
 * away. It places "-" placeholders for the server status and error count, then starts
 * LoadEventsCount and LoadServerStatus without awaiting them. Those methods write into the
 * placeholder items that are already in the list. A password-expiration checker is subscribed
 * while the page is visible and unsubscribed when it disappears.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MoDel.CrossPlatformServices;
using MoDel.Data;
using MoDel.DataLayer.Entities;
using MoDel.Helpers;
using MoDel.ApiClient;
using MoDel.Logging;
using MoDel.Models;
using MoDel.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.ViewModels {
    public class StatusViewModel : ViewModelBase {
        private ObservableCollection<StatusItemModel> _statusItems;

        public DeviceInfo DeviceInfo => Device.Info;

        /// <summary>
        /// For example, a Dpi of 480 with type "xxhdpi" gives "480 (xxhdpi)".
        /// </summary>
        public string ScreenParameters => $"{App.Dpi} ({App.DpiType})";

        /// <summary>
        /// Read from app settings on each access, and shown as-is in the endpoint row.
        /// </summary>
        public string Endpoint =>
            PCLAppConfig.ConfigurationManager.AppSettings["BrokerServiceUrl"];

        public ObservableCollection<StatusItemModel> StatusItems {
            get => _statusItems;
            set => SetProperty(ref _statusItems, value);
        }

        private PasswordExpirationChecker _passwordExpirationChecker;
        
        public StatusViewModel() {
            // The checker is resolved once per view model, from a new scope, and reused on every
            // appearance.
            _passwordExpirationChecker = ContextFactory.GetService<PasswordExpirationChecker>(App.CreateScope());
        }

        public override void OnAppearing() {
            base.OnAppearing();
            
            // Subscribe and Unsubscribe are paired through OnAppearing and OnDisappearing, so the
            // checker is active only while this page is visible.
            _passwordExpirationChecker.Subscribe(this, Navigation);
        }

        public override void OnDisappearing() {
            base.OnDisappearing();
            
            _passwordExpirationChecker.Unsubscribe(this);
        }

        public override async Task LoadAsync() {
            // The field is filled directly, which raises no change notification while the rows are
            // added. The public StatusItems is set once at the end instead.
            _statusItems = new ObservableCollection<StatusItemModel>();

            IStorage storageHelper = DependencyService.Get<IStorage>();
            string freeSpace = await storageHelper.GetFreeSpace();
            string usedSpace = await storageHelper.GetUsedSpace();
            string location = SettingsHelper.GetLocationSetting();
            // Joins the scaled size, pixel size, scaling factor and DPI text with commas into one
            // row value.
            string screenInfo = $"{DeviceInfo.ScaledScreenSize}, {DeviceInfo.PixelScreenSize}, {DeviceInfo.ScalingFactor}, {ScreenParameters}";
            // Keeps only the last six characters of the device id, e.g. "...4F2A9C" gives
            // "4F2A9C". The id must have at least six characters.
            string deviceId = App.DeviceId.Substring(App.DeviceId.Length - 6, 6);
            
            StatusItemModel driverStatusItem = new StatusItemModel {
                Title = TextResources.user_name,
                Description = App.CurrentIdentity.Username
            };
            _statusItems.Add(driverStatusItem);
            _statusItems.Add(new StatusItemModel {
                Title = TextResources.device_id,
                Description = deviceId
            });
            _statusItems.Add(new StatusItemModel {
                Title = TextResources.screen_info,
                Description = screenInfo
            });
            _statusItems.Add(new StatusItemModel {
                Title = TextResources.version,
                Description = App.VersionNumber
            });
            
            // A placeholder that LoadServerStatus overwrites after the server answers. It stays
            // "-" if the call fails.
            StatusItemModel serverStatusItem = new StatusItemModel {
                Title = TextResources.server_status,
                Description = "-"
            };
            
            _statusItems.Add(serverStatusItem);
            _statusItems.Add(new StatusItemModel {
                Title = TextResources.Location,
                Description = location
            });
            _statusItems.Add(new StatusItemModel {
                Title = TextResources.status_endpoint_address,
                Description = Endpoint
            });
            // Shows used space before free space, separated by " / ".
            _statusItems.Add(new StatusItemModel {
                Title = TextResources.data_size,
                Description = $"{usedSpace} / {freeSpace}"
            });

            // A placeholder replaced by the error count from LoadEventsCount.
            StatusItemModel eventsStatusItem = new StatusItemModel {
                Title = TextResources.errors,
                Description = "-"
            };
            
            _statusItems.Add(eventsStatusItem);

            // Copies the rows into a new collection so the property setter raises one change
            // notification for the full list.
            StatusItems = new ObservableCollection<StatusItemModel>(_statusItems);
            // Both loaders are started without await, so LoadAsync finishes before their results
            // arrive. Each loader updates only its own item.
            LoadEventsCount(eventsStatusItem);
            LoadServerStatus(serverStatusItem);
        }

        public async Task LoadEventsCount(StatusItemModel item) {
            using (var eventsContext = ContextFactory.GetEventsContext(App.CreateScope())) {
                // Counts every stored event whose level is above Info, i.e. the warnings and
                // errors kept in the events database.
                int errors = eventsContext.Events.Count(e => e.EventLevel > EventLevel.Info);
                item.Description = errors.ToString();
            }
        }
        
        public async Task LoadServerStatus(StatusItemModel item) {
            try {
                // Compares the reply case-insensitively against three known words. Any other
                // reply, including null, is shown as Ok. For example, "offline" maps to the
                // offline text.
                string serverStatus = String.Empty;
                var client = XamarinBrokerServiceClient.Create(App.GetXamarinBrokerServiceBehaviour());
                string status = await client.ServerStatusAsync(App.VersionNumber, App.OsType);

                if ("DATA LAYER ERROR".Equals(status, StringComparison.OrdinalIgnoreCase))
                    serverStatus = TextResources.data_error;
                else if ("OFFLINE".Equals(status, StringComparison.OrdinalIgnoreCase))
                    serverStatus = TextResources.offline;
                else if ("UPDATE".Equals(status, StringComparison.OrdinalIgnoreCase))
                    serverStatus = TextResources.update;
                else serverStatus = TextResources.Ok;

                item.Description = serverStatus;
            } catch (Exception ex) {
                // Blocks until logging finishes. The server row keeps its "-" placeholder.
                EventManager.LogException(ex).Wait();
            }
        }
    }
}
