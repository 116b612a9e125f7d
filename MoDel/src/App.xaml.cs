/*
 * Hosts the Xamarin.Forms application root and the static state the rest of the app reads: device
 * details, storage paths, the dependency-injection container and the signed-in principal. The
 * constructor registers crash logging and derives every path from DataFolderPath, which the
 * platform must set first. It then builds the service container, subscribes to push messages and
 * shows the login page. After sign-in, DoPostLoginRoutine queues background work and reconciles
 * stored jobs and documents. Push payloads arrive as MessagingCenter messages. They go either to a
 * device-level sync, which only handles diagnostics requests, or to a user-level sync that queues
 * a processing task. OnStart and OnResume run the same sync without waiting for it.
 */
using AutoMapper;
using DLToolkit.Forms.Controls;
using FFImageLoading;
using FFImageLoading.Config;
using MoDel.ApiClient.Shared;
using MoDel.Automapper;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Data;
using MoDel.Extensions;
using MoDel.Geolocation;
using MoDel.Helpers;
using MoDel.Loaders;
using MoDel.Logging;
using MoDel.Localization;
using MoDel.Resx;
using MoDel.Security;
using MoDel.Server.Entities.MobileMembership;
using MoDel.Tasks;
using MoDel.Views;
using Plugin.DeviceInfo;
using Plugin.InputKit.Shared.Utils;
using Plugin.Media;
using Plugin.Messaging;
using Plugin.Permissions;
using PCLAppConfig;
using PCLAppConfig.FileSystemStream;
using Microsoft.AppCenter;
using Plugin.LocalNotification;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.Extensions.DependencyInjection;
using Plugin.Messaging.Abstractions;
using Microsoft.Extensions.Logging;
using System.Diagnostics;
using XF.Material.Forms;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Sqlite;
using Xamarin.Essentials;
using www.ralrador.com.MoDel.Entities;
using DeviceInfo = MoDel.ApiClient.Shared.DeviceInfo;
using DeviceType = www.ralrador.com.MoDel.Entities.DeviceType;
using SD = Xamarin.Forms.Device;

namespace MoDel
{
    /// <summary>
    /// Members are mostly static, so they keep one value for the whole process even if the platform
    /// creates the App more than once.
    /// </summary>
    public class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// Becomes true only at the end of InitDatabase, after both migrations and the AppInstance
        /// row have succeeded; a failure there leaves it false.
        /// </summary>
        public static bool IsDbInitialized { get; private set; }

        /// <summary>
        /// Both database file names are combined with DataFolderPath in the constructor and passed
        /// to the SQLite contexts in ConfigureServices.
        /// </summary>
        public const string DbName = "modeldb.sqlite";
        public const string EventsDbName = "model_events_db.sqlite";

        /// <summary>
        /// These folder names become subfolders of DataFolderPath; only the two binaries folders
        /// are created by the constructor.
        /// </summary>
        public const string BinariesFolderName = "binaries";
        public const string EncryptedBinariesFolderName = "binaries_enc";
        public const string DiagnosticsFolderName = "Diagnostics";

        public const string NotificationsGeolocationChannelId = "location_notification";
        
        /// <summary>
        /// Preferences key holding the FlatCar asset version last copied, read and written by
        /// InitFlatCarImages.
        /// </summary>
        private const string FLATCAR_ASSETS_VERSION_SETTING = "FLATCAR_ASSETS_VERSION_SETTING";
        private const string LAST_DIAGNOSTICS_SETTING = "LAST_DIAGNOSTICS_SETTING";

        /// <summary>
        /// Raising this number makes every install with a lower stored version copy the embedded
        /// FlatCar binaries again on its next InitDatabase.
        /// </summary>
        private const int FLATCAR_ASSETS_VERSION = 7;

        public static string PrivacyPolicyUrl { get; set; } = "https://www.legaldocs.example/PrivacyPolicy/Index";
        public static string TermsAndConditionsUrl { get; set; } = "https://www.legaldocs.example/Eula/Index";
        

        public static string DeviceId { get; set; }

        public static Guid AppInstanceId { get; set; }

        public static TimeSpan PasswordExpirationTime => TimeSpan.FromMinutes(30);

        /// <summary>
        /// RemoveOldJobs deletes the data of vehicles removed more than this long ago.
        /// </summary>
        public static TimeSpan ExpensesAvailabilityTime => TimeSpan.FromDays(7);

        public static BroadcastSource BroadcastSource { get; set; } = new BroadcastSource();

        public static int VersionCode { get; set; }

        /// <summary>
        /// These properties read and write the API client's DeviceInfo through the alias at the
        /// top, not Xamarin.Essentials.DeviceInfo, so whatever is set here is what that type holds.
        /// </summary>
        public static PDAClientOSType OsType
        {
            get => DeviceInfo.OsType;
            set => DeviceInfo.OsType = value;
        }
        public static DeviceType DeviceType
        {
            get => DeviceInfo.DeviceType;
            set => DeviceInfo.DeviceType = value;
        }
        public static string DeviceModel
        {
            get => DeviceInfo.DeviceModel;
            set => DeviceInfo.DeviceModel = value;
        }

        public static string OsVersion
        {
            get => DeviceInfo.OsVersion;
            set => DeviceInfo.OsVersion = value;
        }

        public static int Dpi
        {
            get => DeviceInfo.Dpi;
            set => DeviceInfo.Dpi = value;
        }

        public static string DpiType
        {
            get => DeviceInfo.DpiType;
            set => DeviceInfo.DpiType = value;
        }

        public static string VersionNumber
        {
            get => DeviceInfo.VersionNumber;
            set => DeviceInfo.VersionNumber = value;
        }

        /// <summary>
        /// Must be set before the App constructor runs, because every path below is built from it
        /// with Path.Combine, which throws on null.
        /// </summary>
        public static string DataFolderPath { get; set; }

        public static string DiagnosticsFolderPath { get; set; }

        /// <summary>
        /// The value lives in DatabaseInfo, so code that reads it there sees the path the
        /// constructor set.
        /// </summary>
        public static string DbPath { get => DatabaseInfo.DbPath; private set => DatabaseInfo.DbPath = value; }
        public static string EventsDbPath { get => DatabaseInfo.EventsDbPath; private set => DatabaseInfo.EventsDbPath = value; }

        public static string BinariesPath { get; private set; }
        public static string EncryptedBinariesPath { get; private set; }

        /// <summary>
        /// Built at the end of the constructor's setup; GetService and CreateScope cannot work
        /// before then.
        /// </summary>
        private static ServiceProvider ServiceProvider { get; set; }

        public static string LocationServiceTitle => TextResources.v4_model;
        public static string LocationServiceText => TextResources.service_started;

        /// <summary>
        /// Console-only logger factory, created once when the type is first used.
        /// </summary>
        public static readonly Microsoft.Extensions.Logging.ILoggerFactory LoggerFactory =
            Microsoft.Extensions.Logging.LoggerFactory.Create(builder =>
            {
                builder.AddConsole();
            });

        /// <summary>
        /// Not null after the constructor, because the constructor installs a blank identity;
        /// SetIdentity swaps the whole principal, never edits it.
        /// </summary>
        public static MobileUserPrincipal CurrentPrincipal => CurrentPrincipalInternal;

        /// <summary>
        /// The as cast yields null if the principal's identity is not a MobileUserIdentity;
        /// SyncUserPushRequests guards with ?. for that.
        /// </summary>
        public static MobileUserIdentity CurrentIdentity => CurrentPrincipal.Identity as MobileUserIdentity;

        private static MobileUserPrincipal CurrentPrincipalInternal { get; set; }

        /// <summary>
        /// Keeps the global hooks, config loading and mapper setup to the first construction, so
        /// repeat constructions add no duplicate exception handlers.
        /// </summary>
        private static bool _isInitialized;

        public App()
        {
            // Builds one pipe-separated string from Essentials values plus the DeviceModel already
            // held in the API DeviceInfo, so the platform should set DeviceModel before this runs.
            OsVersion = $"{Xamarin.Essentials.DeviceInfo.VersionString}|{Xamarin.Essentials.DeviceInfo.Manufacturer}|{Xamarin.Essentials.DeviceInfo.Model} ({DeviceModel})" +
                        $"|{Xamarin.Essentials.DeviceInfo.Platform}|{Xamarin.Essentials.DeviceInfo.Idiom}|Xamarin";
            // Starts unauthenticated; the private SetIdentity persists preferences only for a
            // non-empty Guid.
            SetIdentity(new MobileUserIdentity());
            if (!_isInitialized)
            {
                // Both handlers log at FatalError and do not change how the runtime treats the
                // exception.
                AppDomain.CurrentDomain.UnhandledException += (async (sender, args) =>
                {
                    await EventManager.LogException((Exception)args.ExceptionObject, EventLevel.FatalError, "UnhandledException");
                });
                TaskScheduler.UnobservedTaskException += (async (sender, args) =>
                {
                    await EventManager.LogException((Exception)args.Exception, EventLevel.FatalError, "UnobservedTaskException");
                });

                ConfigurationManager.Initialise(PortableStream.Current);
                FlowListView.Init();

                // Mapper configuration runs on the thread pool without being awaited, so
                // SetIdentity(MobileUserView, ...), which calls Mapper.Map, must only run after it
                // finishes.
                Task.Run(() =>
                {
                    AutoMapperConfiguration.ConfigureMappings();
                });
            }

            // Paths are recomputed on every construction, outside the one-time block.
            DbPath = Path.Combine(DataFolderPath, DbName);
            EventsDbPath = Path.Combine(DataFolderPath, EventsDbName);

            BinariesPath = Path.Combine(DataFolderPath, BinariesFolderName);
            EncryptedBinariesPath = Path.Combine(DataFolderPath, EncryptedBinariesFolderName);
            DiagnosticsFolderPath = Path.Combine(DataFolderPath, DiagnosticsFolderName);

            FilesHelper.EnsureDirectoriesExist(DataFolderPath, BinariesPath, EncryptedBinariesPath);

            Material.Init(this);

            // ConfigureServices reads DbPath and EventsDbPath, so it must come after the path
            // assignments above.
            var services = new ServiceCollection();
            ConfigureServices(services);
            ServiceProvider = services.BuildServiceProvider();

            // The subscriptions are tied to this instance as subscriber.
            SubscribePushNotifications();

            _isInitialized = true;

            Resources.MergedDictionaries.Add(new Views.Styles.DefaultStyles());
            MainPage = new TransparentNavigationPage(new LoginPage());
            
            ConfigureLocalization();
        }

        /// <summary>
        /// Asks the server for pending requests for this DeviceId and OsType. Only a result
        /// containing "request_diagnostics" has an effect: the diagnostics popup is shown, then the
        /// distinct Guids of all returned requests are reported as read. Any failure is logged at
        /// Error and swallowed.
        /// </summary>
        private async Task SyncDevicePushRequests(string[] requestNames)
        {
            try
            {
                var requests = await ServiceHelper.Using(async (XamarinServiceClient client) =>
                    await client.GetPushRequestsAsync(DeviceId, OsType, requestNames));

                if (requests != null)
                {
                    if (requests.Any(r => r.RequestName == "request_diagnostics"))
                    {
                        await UploadDiagnostics();

                        var ids = requests.Select(r => r.Guid).Distinct().ToArray();
                        await ServiceHelper.Using(async (XamarinServiceClient client) => await client.NotifyNotificationsReadAsync((ids)));
                    }
                }
            }
            catch (Exception e)
            {
                await EventManager.LogException(e, EventLevel.Error);
            }
        }

        /// <summary>
        /// Runs the steps one after another; the background tasks start first. There is no catch
        /// here, so an exception from RemoveOldJobs, FixOldJobs, ResetDocumentSubmition or
        /// geolocation startup skips every later step, including the push sync and the check-in/out
        /// send.
        /// </summary>
        public static async Task DoPostLoginRoutine()
        {
            StartBackgroundTasks();
            
            await RemoveOldJobs();
            await FixOldJobs();

            await ResetDocumentSubmition();

            await GeolocationManager.Current.EnsureGeolocationStarted(false);

            await SyncUserPushRequests(null, PushNotificationState.AfterLogin);

            await StartSendingAllCheckInOut();

            var analytics = new AnalyticsHelper();
            analytics.SendCurrentJobAmount();
        }

        /// <summary>
        /// Only queues a ProcessNotificationDataTask, and only for an authenticated identity. A
        /// SecurityFault sends the user back to the login page; anything else is logged and
        /// swallowed.
        /// </summary>
        public static async Task SyncUserPushRequests(string[] requestNames, PushNotificationState state, Guid? jobGuid = null)
        {
            try
            {
                if (CurrentIdentity?.IsAuthenticated == true)
                {
                    var pushedNotificationsArgs = new PushedNotificationsEventArgs(
                        requestNames,
                        state, jobGuid);
                    var processPushedNotifications = new ProcessNotificationDataTask(pushedNotificationsArgs);
                    TaskManager.Instance.Add(processPushedNotifications, addOne: false);
                }
            }
            catch (FaultException<Framework.Faults.SecurityFault> sfex)
            {
                HandleServiceSecurityException(sfex);
            }
            catch (Exception ex)
            {
                await EventManager.LogException(ex, EventLevel.Error);
            }
        }

        /// <summary>
        /// IgnoreQueryFilters lets vehicles hidden by filters be found. A vehicle qualifies when
        /// RemovedAt is older than UtcNow minus 7 days; a null RemovedAt fails the comparison, so
        /// vehicles never removed stay. Example: a vehicle removed 8 days ago is deleted, one
        /// removed 6 days ago is kept.
        /// </summary>
        private static async Task RemoveOldJobs()
        {
            using var scope = CreateScope();
            var context = scope.GetDataContext();
            var vehicleHelper = scope.GetService<VehicleHelper>();
            var maxAge = DateTime.UtcNow - ExpensesAvailabilityTime;
            var oldVehiclesIds = context.AllVehicles.IgnoreQueryFilters().Where(v => v.RemovedAt < maxAge).Select(v => v.Id);
            foreach (var id in oldVehiclesIds)
            {
                await vehicleHelper.RemoveVehicleData(id, false);
            }
        }

        public static async Task FixOldJobs()
        {
            var downloadHelper = new VehicleDownloadHelper();
            await downloadHelper.FixOldJobs();
        }

        /// <summary>
        /// Uses the user Guid SetIdentity stored in preferences, so it also works after a restart;
        /// with none stored it returns at once, and a malformed value makes new Guid throw
        /// FormatException.
        /// </summary>
        public static async Task ResetDocumentSubmition()
        {
            var userGuidString = Preferences.Get("LastUserGuid", null);
            if (userGuidString == null)
                return;

            var userGuid = new Guid(userGuidString);
            using var scope = CreateScope();
            var context = scope.GetDataContext();
            // Selects this user's documents whose SubmitStatus, as an int, is from 3 through 7
            // inclusive, filters ignored.
            var documentsToSubmit = await context.Documents.IgnoreQueryFilters()
                .Where(d => d.UserGuid == userGuid && (int)d.SubmitStatus >= 3 && (int)d.SubmitStatus <= 7)
                .ToListAsync();

            foreach (var document in documentsToSubmit)
            {
                document.SendingAttempt = 0;
            }
            // The attempt counters are saved before any task is queued, so queued submissions
            // start from zero.
            context.SaveChanges();

            foreach (var document in documentsToSubmit)
            {
                var submitTask = new SendSubmissionTask(document.Id);
                // The predicate matches a queued SendSubmissionTask for the same document, so the
                // task manager can see an existing one for that Id.
                TaskManager.Instance.Add(submitTask, t => t is SendSubmissionTask sendTask && sendTask.DocumentId == document.Id);
            }
        }

        /// <summary>
        /// The main-thread call is not awaited, so the catch only sees errors raised while
        /// scheduling it, not ones from DisplayAlert.
        /// </summary>
        private void ShowAlert(string message)
        {
            try
            {
                InvokeOnMainThreadAsync(async () =>
                {
                    await MainPage.DisplayAlert("", message, "OK");
                });
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Does nothing until a token has been stored under "FCMRegistrationToken".
        /// </summary>
        private static void SendFcmTokenToServer()
        {
            if (!Preferences.ContainsKey("FCMRegistrationToken"))
            {
                return;
            }

            var fcmTokenTask = new SendFcmTokenTask();
            TaskManager.Instance.Add(fcmTokenTask, addOne: false);
        }

        /// <summary>
        /// Completes once DiagnosticsUploadPopupPage has been pushed on the main thread.
        /// </summary>
        private static async Task UploadDiagnostics()
        {
            await InvokeOnMainThreadAsync(async () =>
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new MoDel.Views.Popup.DiagnosticsUploadPopupPage());
            });
        }

        /// <summary>
        /// Routes one payload. "request_diagnostics" goes to the device sync; anything else goes to
        /// the user sync. There an unparsable or missing "job_guid" leaves jobGuid as Guid.Empty.
        /// Example: request_name "remove_job" syncs both "remove_job" and "push_job". A payload
        /// without "request_name" sends an array holding one null. A null payload is ignored.
        /// </summary>
        private async Task ProcessPushNotificationData(IDictionary<string, string> data, PushNotificationState state)
        {
            if (data != null)
            {
                data.TryGetValue("request_name", out var pushRequestName);

                if (pushRequestName == "request_diagnostics")
                {
                    await SyncDevicePushRequests(new[] { pushRequestName });
                }
                else
                {
                    data.TryGetValue("job_guid", out var jobGuidString);
                    Guid.TryParse(jobGuidString, out var jobGuid);

                    var pushRequestNames = (pushRequestName == "push_job" || pushRequestName == "remove_job") ? new[]{"remove_job", "push_job"} : new[]{pushRequestName};
                    await SyncUserPushRequests(pushRequestNames, state, jobGuid);
                }
            }
        }

        /// <summary>
        /// Three messages are handled: a token change re-sends the token, and both notification
        /// messages go to ProcessPushNotificationData. A notification received in the foreground
        /// and a clicked one differ only in the state passed.
        /// </summary>
        private void SubscribePushNotifications()
        {
            MessagingCenter.Subscribe<BroadcastSource, string>(this, "FCMTokenChanged",
                (source, token) => { UpdateFcmToken(token); });

            MessagingCenter.Subscribe<BroadcastSource, Dictionary<string, string>>(this, "FCMNotificationHandled",
                async (source, data) => { await ProcessPushNotificationData(data, PushNotificationState.ForegroundNotificationReceived); });

            MessagingCenter.Subscribe<BroadcastSource, Dictionary<string, string>>(this, "FCMNotificationClicked",
                async (source, data) => { await ProcessPushNotificationData(data, PushNotificationState.NotificationClicked); });
        }

        /// <summary>
        /// ResourceManager.GetString returns null for an unknown key; the key itself is returned
        /// only when the lookup throws.
        /// </summary>
        public static string Translate(string key)
        {
            try
            {
                return TextResources.ResourceManager?.GetString(key);
            }
            catch (Exception)
            {
                return key;
            }
        }

        public static void UpdateFcmToken(string token)
        {
            SendFcmTokenToServer();
        }

        /// <summary>
        /// Both migrations and the FlatCar copy run concurrently within one scope. The first
        /// AppInstance row is then reused or created, so AppInstanceId stays the same across
        /// launches of one install. Failures are logged as FatalError and rethrown to the caller.
        /// </summary>
        public static async Task InitDatabase()
        {
            try
            {
                using var scope = CreateScope();
                var dataContext = scope.GetDataContext();
                var eventsDataContext = scope.GetEventsContext();
                await Task.WhenAll(
                    dataContext.Database.MigrateAsync(),
                    eventsDataContext.Database.MigrateAsync(),
                    InitFlatCarImages(scope));
                var appInstance = await dataContext.AppInstance.FirstOrDefaultAsync();
                if (appInstance == null)
                {
                    appInstance = new AppInstance()
                    {
                        Guid = Guid.NewGuid(),
                        Created = GetCurrentTime()
                    };
                    dataContext.Add(appInstance);
                    await dataContext.SaveChangesAsync();
                }

                AppInstanceId = appInstance.Guid;
                IsDbInitialized = true;
            }
            catch (Exception e)
            {
                await EventManager.LogException(e, EventLevel.FatalError, "Failed to initialize app");
                throw;
            }

        }

        /// <summary>
        /// App Center keys come from the PCLAppConfig settings loaded in the constructor. The push
        /// sync and update check are started without awaiting, so OnStart returns at once.
        /// </summary>
        protected override void OnStart()
        {
            AppCenter.LogLevel = Microsoft.AppCenter.LogLevel.Verbose;
            Crashes.ShouldProcessErrorReport = _ => true;
            Crashes.SetEnabledAsync(true);
            Analytics.SetEnabledAsync(true);
            var androidKey = ConfigurationManager.AppSettings["AppCenterAndroidKey"];
            var iOsKey = ConfigurationManager.AppSettings["AppCenterIOSKey"];
            AppCenter.Start($"ios={iOsKey};android={androidKey};", typeof(Analytics), typeof(Crashes));
            Analytics.TrackEvent("Application is started");

            SyncPushNotifications();

            TaskHelper.RunUnattended(async () => await CheckForUpdate());
        }

        /// <summary>
        /// A null server version means no prompt. The comparison uses System.Version, so components
        /// compare numerically: "2.10.0" is newer than "2.9.5". Confirming opens the store URL from
        /// config chosen by OsType; other OS types do nothing.
        /// </summary>
        private async Task CheckForUpdate()
        {
            string appVersionOnServer = await ServiceHelper.Using(async (XamarinServiceClient client) =>
                 await client.GetMobileAppLatestVersionAsync());
            if (appVersionOnServer == null)
                return;
            Version newVersionNumber = new Version(appVersionOnServer);
            Version thisAppVersionNumber = new Version(VersionNumber);
            int compareResult = newVersionNumber.CompareTo(thisAppVersionNumber);
            if (compareResult > 0)
            {
                await InvokeOnMainThreadAsync(async () =>
                {
                    MoDel.Views.Popup.ConfirmationPopupPage confirmationPopupPage = new Views.Popup.ConfirmationPopupPage(TextResources.update, TextResources.v4_update_available, true);
                    confirmationPopupPage.ConfirmButtonText = TextResources.update_now;
                    confirmationPopupPage.CancelButtonText = TextResources.update_later;
                    await confirmationPopupPage.ShowPopup<ViewModels.Popup.ConfirmationViewModel, Models.ConfirmationResult>(this,
                        async (pSender, confirmationResult) =>
                       {
                           if (confirmationResult.Confirmed)
                           {
                               if (OsType == PDAClientOSType.Android)
                                   await Launcher.OpenAsync(new Uri(ConfigurationManager.AppSettings["GooglePlayStoreURL"]));
                               else if (OsType == PDAClientOSType.IOS)
                                   await Launcher.OpenAsync(new Uri(ConfigurationManager.AppSettings["AppStoreURL"]));
                           }
                       });
                });
            }
        }

        protected override void OnSleep()
        {
            // Subscribers listen for "OnSuspend" with App as sender.
            MessagingCenter.Send(this, "OnSuspend");
        }

        /// <summary>
        /// Only on iOS are the background tasks started again before the resume message, the
        /// geolocation resume and the push sync.
        /// </summary>
        protected override void OnResume()
        {
            if (SD.RuntimePlatform == SD.iOS)
            {
                StartBackgroundTasks();
            }

            MessagingCenter.Send(this, "OnResume");
            TaskHelper.RunUnattended(async () => await GeolocationManager.Current.OnApplicationResume());
            SyncPushNotifications();
        }

        /// <summary>
        /// The device sync runs first, then the user sync with NotificationClicked state;
        /// exceptions are left to TaskHelper.RunUnattended.
        /// </summary>
        private void SyncPushNotifications()
        {
            TaskHelper.RunUnattended(async () =>
            {
                await SyncDevicePushRequests(null);
                await SyncUserPushRequests(null, PushNotificationState.NotificationClicked);
            });
        }

        /// <summary>
        /// On other platforms TextResources keeps its default culture.
        /// </summary>
        private void ConfigureLocalization()
        {
            if (SD.RuntimePlatform == SD.iOS || SD.RuntimePlatform == SD.Android)
            {
                CultureInfo ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
                TextResources.Culture = ci;
                DependencyService.Get<ILocalize>().SetLocale(ci);
            }
        }

        /// <summary>
        /// Called after login and on every iOS resume; SendEventsTask is added with addOne: true.
        /// </summary>
        private static void StartBackgroundTasks()
        {
            TaskManager.Instance.Add(new SendEventsTask(), addOne: true);
            TaskManager.StartBackgroundService();
        }

        /// <summary>
        /// Each context gets its own SQLite file, and both name their migration table
        /// "__MigrationHistory". Options matching DataContext are also registered as a singleton.
        /// Scoped helpers get one instance per CreateScope, while the two storage classes are
        /// shared process-wide.
        /// </summary>
        private void ConfigureServices(IServiceCollection services)
        {
            services.AddDbContext<DataContext>(options =>
            {
                options.UseSqlite(
                    $"Filename={DbPath}",
                    o => { o.MigrationsHistoryTable("__MigrationHistory"); });
            });

            services.AddDbContext<EventsDataContext>(options =>
            {
                options.UseSqlite(
                    $"Filename={EventsDbPath}",
                    o => { o.MigrationsHistoryTable("__MigrationHistory");});
            });

            var ob = new DbContextOptionsBuilder<DataContext>();
            ob.UseSqlite(
                $"Filename={DbPath}",
                o => { o.MigrationsHistoryTable("__MigrationHistory"); });
            services.AddSingleton(ob.Options);

            
            services.AddSingleton<BinaryStorage>();
            services.AddSingleton<EncryptedBinaryStorage>();
            services.AddScoped<EntityCache>();
            services.AddScoped<BitmapDownloader>();
            services.AddScoped<FormsLoader>();
            services.AddScoped<TranslationsLoader>();
            services.AddScoped<VehicleHelper>();
            services.AddScoped<EventManager>();
            services.AddScoped<FlatCarHelper>();
            services.AddScoped<PhotoHelper>();
            services.AddScoped<PasswordExpirationChecker>();
        }

        /// <summary>
        /// The default -1 makes a fresh install copy. The version is written only after a
        /// successful copy, so a failed copy is tried again next time. Errors are logged, not
        /// rethrown, so InitDatabase does not fail on them.
        /// </summary>
        private static async Task InitFlatCarImages(IServiceScope scope)
        {
            try
            {
                var loadedFlatCarAssetsVersion = Preferences.Get(FLATCAR_ASSETS_VERSION_SETTING, -1);
                if (loadedFlatCarAssetsVersion < FLATCAR_ASSETS_VERSION)
                {
                    var bitmapLoader = scope.GetService<BitmapDownloader>();
                    await bitmapLoader.CopyEmbeddedFlatCarBinaries();
                    Preferences.Set(FLATCAR_ASSETS_VERSION_SETTING, FLATCAR_ASSETS_VERSION);
                }
            }
            catch (Exception e)
            {
                await EventManager.LogException(e, EventLevel.Error,
                    "Failed to copy embedded FlatCar images (version {0}) to cache", FLATCAR_ASSETS_VERSION);
            }
        }

        /// <summary>
        /// DateTime.MinValue is the stored default meaning "never sent", returned as null.
        /// </summary>
        public static DateTime? GetLastDiagnosticsSent()
        {
            var timestamp = Preferences.Get(LAST_DIAGNOSTICS_SETTING, DateTime.MinValue);
            return timestamp != DateTime.MinValue ? timestamp : null;
        }

        public static void UpdateLastDiagnosticsSent()
        {
            // Stores local time from GetCurrentTime, not UTC.
            Preferences.Set(LAST_DIAGNOSTICS_SETTING, GetCurrentTime());
        }

        /// <summary>
        /// GetService&lt;T&gt; returns default when T is not registered.
        /// </summary>
        public static T GetService<T>()
        {
            return ServiceProviderServiceExtensions.GetService<T>(ServiceProvider);
        }

        /// <summary>
        /// The caller owns the scope and must dispose it; scoped services such as DataContext live
        /// until then.
        /// </summary>
        public static IServiceScope CreateScope()
        {
            return ServiceProvider.CreateScope();
        }


        /// <summary>
        /// Both factories return a new WcfHeadersEndpointBehavior on each call.
        /// </summary>
        public static IEndpointBehavior GetXamarinBrokerServiceBehaviour()
        {
            return new WCF.WcfHeadersEndpointBehavior();
        }

        public static IEndpointBehavior GetXamarinServiceBehaviour()
        {
            return new WCF.WcfHeadersEndpointBehavior();
        }
        
        public static void BeginInvokeOnMainThread(Action action)
        {
            MainThread.BeginInvokeOnMainThread(action);
        }
        
        /// <summary>
        /// Each overload forwards to Xamarin.Essentials MainThread and completes when the delegate,
        /// or its task, finishes.
        /// </summary>
        public static Task InvokeOnMainThreadAsync(Action action) => MainThread.InvokeOnMainThreadAsync(action);
        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func) => MainThread.InvokeOnMainThreadAsync(func);
        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) => MainThread.InvokeOnMainThreadAsync(funcTask);
        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask) =>
            MainThread.InvokeOnMainThreadAsync(funcTask);

        public static DateTime GetCurrentTime()
        {
            // Local time, whereas RemoveOldJobs compares against UtcNow.
            return DateTime.Now;
        }

        public static String GetCurrentTimeString()
        {
            // Local time with 24-hour clock, no fractional seconds and no offset.
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        /// <summary>
        /// Mapper.Map needs the mappings configured in the constructor's background task.
        /// </summary>
        public static void SetIdentity(MobileUserView user, PasswordHash passwordHash, bool offlineAuthorized = false)
        {
            var mobileUserIdentity = Mapper.Map<MobileUserIdentity>(user);
            mobileUserIdentity.PasswordHash = passwordHash;
            mobileUserIdentity.OfflineAuthorized = offlineAuthorized;
            SetIdentity(mobileUserIdentity);
        }
        
        /// <summary>
        /// The preference keys are left untouched for an empty Guid, so the blank identity set at
        /// start keeps the last user's Guid for ResetDocumentSubmition.
        /// </summary>
        private static void SetIdentity(MobileUserIdentity mobileUserIdentity)
        {
            CurrentPrincipalInternal = new MobileUserPrincipal(mobileUserIdentity);
            DatabaseInfo.UserGuid = mobileUserIdentity.Guid;
            if (mobileUserIdentity.Guid != Guid.Empty)
            {
                Preferences.Set("LastUserGuid", DatabaseInfo.UserGuid.ToString());
                Preferences.Set("LastUserToken", mobileUserIdentity?.SessionId.ToString());
            }
        }

        /// <summary>
        /// Stores the user encrypted with the password under a per-username key, replacing any
        /// earlier entry; errors are logged and swallowed.
        /// </summary>
        public static async Task CacheUserData(MobileUserView user, string password)
        {
            try
            {
                var encryptedData = EntityEncryption.EncryptUser(user, password);
                var key = $"CachedUser_{user.Username}";
                Preferences.Set(key, encryptedData);
            }
            catch (Exception e)
            {
                await EventManager.LogException(e, EventLevel.Error);
            }
        }

        /// <summary>
        /// Returns null when nothing is cached for the username or when DecryptUser throws; the
        /// exception is logged.
        /// </summary>
        public static async Task<MobileUserView> TryToRetrieveCachedUser(string username, string password)
        {
            
            var key = $"CachedUser_{username}";
            var userData = Preferences.Get(key, null);
            if (userData == null)
                return null;

            try
            {
                return EntityEncryption.DecryptUser(userData, password);
            }
            catch (Exception e)
            {
                await EventManager.LogException(e, EventLevel.Error);
                return null;
            }
        }

        /// <summary>
        /// Asks the platform ILocalize service, while GetCurrentCultureName reads the current
        /// thread's culture; the two can differ.
        /// </summary>
        public static CultureInfo GetCurrentCulture()
        {
            return DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
        }

        public static string GetCurrentCultureName()
        {
            return Thread.CurrentThread.CurrentCulture.ToString();
        }

        public static void HandleServiceSecurityException(FaultException<Framework.Faults.SecurityFault> faultException)
        {
            Console.WriteLine(faultException.Message);
            Console.WriteLine(faultException.StackTrace);
            // Replaces the page stack with a new login page on the main thread; the current
            // identity is not cleared here.
            BeginInvokeOnMainThread(() => { Application.Current.MainPage = new TransparentNavigationPage(new LoginPage()); });
        }

        private static async Task StartSendingAllCheckInOut()
        {
            // The thread-pool hop only enqueues the task; the actual sending is up to TaskManager.
            await Task.Run(() =>
            {
                var sendCheckInOutTask = new SendCheckInOutTask();
                TaskManager.Instance.Add(sendCheckInOutTask, addOne: false);
            });
        }
    }
}
