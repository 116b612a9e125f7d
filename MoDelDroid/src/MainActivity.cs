/*
 * Boots the Android side of the cross-platform app. The launcher activity initializes plugins and
 * Xamarin.Forms, records version, device and screen details on App, registers logging and
 * app-closing services once per process, and then loads the shared App. After loading, it checks
 * for Google Play services. If they are present, it requests the Firebase instance token and
 * forwards notification taps; otherwise it shows a dialog whose OK button opens the store and
 * finishes the activity. Message subscriptions start and stop a task service, its repeating alarm
 * and a geolocation service, while a separate Application class creates the push notification
 * channels when the process starts.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Firebase;
using Firebase.Iid;
using LabelHtml.Forms.Plugin.Droid;
using MoDel.Droid.CrossPlatformServices;
using MoDel.Helpers;
using MoDel.Interfaces;
using MoDel.Logging;
using MoDel.Tasks;
using MoDel.UI.Helpers;
using MoDel.UI.Resources;
using MoDel.Views;
using PCLAppConfig;
using PCLAppConfig.FileSystemStream;
using Plugin.CurrentActivity;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.LocalNotification;
using Plugin.LocalNotification.Platform.Droid;
using Plugin.Media;
using Rg.Plugins.Popup;
using SkiaSharp.Views.Forms;
using Xamarin;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Provider.Settings;
using Application = Android.App.Application;
using Debug = System.Diagnostics.Debug;
using Exception = System.Exception;
using Firebase.Messaging;
using Panel = Android.Widget.RelativeLayout;
using Android.Gms.Tasks;
using Android.Util;
using Xamarin.Forms.Internals;
using Android;
using Plugin.Media.Abstractions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Droid
{
    /// <summary>
    /// With SingleTop, a notification tap while this activity is on top arrives in OnNewIntent
    /// instead of creating a second instance. Rotation and screen-size changes are handled in
    /// place, so they do not rerun OnCreate.
    /// </summary>
    [Activity(
        LaunchMode = LaunchMode.SingleTop,
        Icon = "@drawable/icon",
        Theme = "@style/AppTheme",
        MainLauncher = true,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
        ScreenOrientation = ScreenOrientation.UserPortrait)]
    public class MainActivity : FormsApplicationActivity, IOnCompleteListener
    {
        /// <summary>
        /// Nullable so that the version check runs on first read only and the result is cached
        /// afterwards.
        /// </summary>
        private static bool? _isLollipopOrNewer;
        private static bool? _isMarshmallowOrNewer;
        /// <summary>
        /// Static, so it outlives activity recreation within one process and keeps the registration
        /// block in OnCreate from running twice.
        /// </summary>
        private static bool _servicesRegistered;
        internal static readonly int NOTIFICATION_ID = 100;

        /// <summary>
        /// Built lazily by whichever start or stop message comes first, then reused so that Cancel
        /// targets the same pending intent the repeating alarm was set with.
        /// </summary>
        private PendingIntent alarmIntent;

        /// <summary>
        /// Set to true in OnResume and to false in OnPause, so it reflects whether this activity is
        /// currently resumed.
        /// </summary>
        internal static bool IsInForeground { get; private set; }

        /// <summary>
        /// Steps run in order: plugins first, then Forms.Init, then libraries that depend on Forms,
        /// and LoadApplication last. Any exception is logged as fatal and rethrown, so a failed
        /// start still crashes visibly.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try {
                base.OnCreate(savedInstanceState);
                CrossGeolocator.Initialize(new GeolocatorImplementation());
                CrossCurrentActivity.Current.Init(this, savedInstanceState);
                Platform.Init(this, savedInstanceState);
                HtmlLabelRenderer.Initialize();
                DLToolkit.Forms.Controls.FlowListView.Init();

                var context = Application.Context;
                // Version name and code come from the installed package, so App reports what is
                // actually installed.
                var appInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
                App.VersionNumber = appInfo.VersionName;
                App.VersionCode = appInfo.VersionCode;
                App.OsType = PDAClientOSType.Android;
                App.DeviceType = DeviceType.Mobile;
                App.DeviceId = Android.Provider.Settings.Secure.GetString(Application.Context.ContentResolver,
                    Secure.AndroidId);
                App.DeviceModel = GetDroidModel.DeviceHardware.GetModel("Unknown", false);
                App.DataFolderPath =
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                Forms9Patch.Droid.Settings.Initialize(this);
                Popup.Init(this, savedInstanceState);
                Plugin.InputKit.Platforms.Droid.Config.Init(this, savedInstanceState);

                // Forms flags only take effect when set before Forms.Init, which is why this call
                // comes first.
                Xamarin.Forms.Forms.SetFlags(
                    "CarouselView_Experimental"
                );
                Forms.Init(this, savedInstanceState);

                // A null bundle means a fresh launch, and a new process restored from saved state
                // has not registered yet. On recreation within the same process this is
                // skipped, so registrations and message subscriptions are not added twice.
                if (savedInstanceState == null || !_servicesRegistered)
                {
                    DependencyService.Register<SeriLogger>();
                    DependencyService.Register<ApplicationCloser>();
                    SubscribeServiceMessages();
                    _servicesRegistered = true;
                }

                // Material init depends on Forms being initialized, so it must stay after
                // Forms.Init.
                XF.Material.Droid.Material.Init(this, savedInstanceState);
                GetScreenInfo();

                // A lambda rather than a stored reference, so the provider reads this activity
                // each time it asks.
                UI.SafeAreaInsetsProvider.GetContext = () => this;

                FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);
                
                ContextMenu.Droid.ContextMenuViewRenderer.Preserve();

                // Translucent status and navigation bars let content draw behind the system bars,
                // which is why safe-area insets need this activity.
                Window.AddFlags(WindowManagerFlags.TranslucentStatus | WindowManagerFlags.TranslucentNavigation);
                // Notification channels exist only from API 26, so older devices skip this
                // location channel.
                if ((int)Build.VERSION.SdkInt >= 26)
                    NotificationCenter.CreateNotificationChannel(new NotificationChannelRequest
                    {
                        Id = "location_notification",
                        Name = SharedTextResources.NotificationsGeolocationName,
                        Description = SharedTextResources.NotificationsGeolocationDescription
                    });

                LoadApplication(new App());

                // The error text is not shown here; the install dialog uses its own resource
                // strings.
                if (!IsPlayServicesAvailable(out var errorMessage))
                {
                    AskToInstallGoogleServices();
                }
                else
                {
                    InitFirebase();

                    // Handles a launch that came from a notification tap; taps that arrive while
                    // the activity is already running come through OnNewIntent instead.
                    NotificationCenter.NotifyNotificationTapped(Intent);
                }
            }
            catch (Exception ex)
            {
                // Wait blocks until the log entry is written, so it is not lost when the rethrow
                // ends the process.
                EventManager.LogException(ex, EventLevel.Fatal).Wait();
                throw;
            }
        }


        /// <summary>
        /// Asynchronous: the token result is delivered to OnComplete, because this activity is the
        /// completion listener.
        /// </summary>
        private void InitFirebase()
        {
            FirebaseInstanceId.Instance.GetInstanceId().AddOnCompleteListener(this);
        }

        /// <summary>
        /// On failure, logs the task's exception as fatal and stops. On success, it stores and
        /// broadcasts the token only when it differs from the saved one. For example, on a first
        /// run the stored value is empty, so any token is saved and FCMTokenChanged is sent; on a
        /// later launch that returns the same token, nothing is sent.
        /// </summary>
        void IOnCompleteListener.OnComplete(Android.Gms.Tasks.Task task)
        {
            if (!task.IsSuccessful)
            {
                EventManager.LogEvent(EventLevel.Fatal, task.Exception.ToString()).Wait();
                return;
            }

            // The task result is a generic Java object, so it must be cast through JNI before the
            // Token can be read.
            var newToken = task.Result.JavaCast<IInstanceIdResult>().Token;
            if (Preferences.Get("FCMRegistrationToken", "") != newToken)
            {
                Preferences.Set("FCMRegistrationToken", newToken);
                MessagingCenter.Send(new BroadcastSource(), "FCMTokenChanged", newToken);
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            NotificationCenter.NotifyNotificationTapped(intent);
        }

        /// <summary>
        /// Stores the raw density and maps the density bucket to a label. For example, a DensityDpi
        /// of 480 matches Xxhigh and yields "xxhdpi", while a density outside the listed buckets
        /// yields "undefined".
        /// </summary>
        private void GetScreenInfo()
        {
            var densityDpi = Application.Context.Resources.DisplayMetrics.DensityDpi;
            App.Dpi = (int)densityDpi;
            App.DpiType = densityDpi switch
            {
                DisplayMetricsDensity.Low => "ldpi",
                DisplayMetricsDensity.Medium => "mdpi",
                DisplayMetricsDensity.Tv => "tvdpi",
                DisplayMetricsDensity.High => "hdpi",
                DisplayMetricsDensity.Xhigh => "xhdpi",
                DisplayMetricsDensity.Xxhigh => "xxhdpi",
                DisplayMetricsDensity.Xxxhigh => "xxxhdpi",
                DisplayMetricsDensity.Dp260 => "260dp",
                DisplayMetricsDensity.Dp300 => "300dp",
                DisplayMetricsDensity.Dp340 => "340dp",
                DisplayMetricsDensity.Dp360 => "360dp",
                DisplayMetricsDensity.Dp400 => "400dp",
                DisplayMetricsDensity.Dp420 => "420dp",
                DisplayMetricsDensity.Dp560 => "560dp",
                _ => "undefined"
            };
        }

        /// <summary>
        /// An open popup gets the back press first; SendBackPressed returning true means a popup
        /// consumed it. Otherwise, a ContentPageBase page with EnableBackButtonOverride runs its
        /// own handler on the main thread, and the default back navigation is skipped. Every other
        /// case falls through to the normal back behavior.
        /// </summary>
        public override void OnBackPressed()
        {
            if (!Popup.SendBackPressed(null))
            {
                var page = GetCurrentPage();
                var isDerived = page.GetType().IsSubclassOf(typeof(ContentPageBase));
                if (page is ContentPageBase basePage || isDerived)
                {
                    var basePageC = page as ContentPageBase;
                    if (basePageC.EnableBackButtonOverride)
                    {
                        App.InvokeOnMainThreadAsync(basePageC.OnCustomBackButtonPressed);
                        return;
                    }
                }

                base.OnBackPressed();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            IsInForeground = true;
        }

        protected override void OnPause()
        {
            base.OnPause();
            IsInForeground = false;
            // Remembers which page was showing when the app left the foreground.
            PageService.SavedStatePage = PageService.CurrentPage;
        }

        /// <summary>
        /// Prefers the page tracked by PageService. Otherwise it takes the top of the navigation
        /// stack, using the Detail stack when the main page is a MasterDetailPage; the cast there
        /// requires Detail to be a NavigationPage. An empty stack returns null.
        /// </summary>
        private Page GetCurrentPage()
        {
            if (PageService.CurrentPage != null) return PageService.CurrentPage;
            if (Xamarin.Forms.Application.Current.MainPage is MasterDetailPage masterDetailPage)
                return ((NavigationPage)masterDetailPage.Detail).Navigation.NavigationStack.LastOrDefault();

            return Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault();
        }

        /// <summary>
        /// The toolbar up arrow follows the same override rule as the hardware back button.
        /// Returning false after the custom handler keeps the default up navigation from also
        /// running.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                if (GetCurrentPage() is ContentPageBase basePage && basePage.EnableBackButtonOverride)
                {
                    App.InvokeOnMainThreadAsync(basePage.OnCustomBackButtonPressed);
                    return false;
                }

                return base.OnOptionsItemSelected(item);
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Subscriptions are keyed to this activity instance and are only set up inside OnCreate's
        /// once-per-process guard.
        /// </summary>
        private void SubscribeServiceMessages()
        {
            MessagingCenter.Subscribe<StartBackgroundTask>(this, "StartBackgroundTask",
                message =>
                {
                    var backgroundServiceIntent = new Intent(this, typeof(Tasks.TaskService));
                    // Starting the service directly runs the task once right away; the alarm then
                    // repeats it.
                    StartService(backgroundServiceIntent);

                    if (alarmIntent == null)
                        alarmIntent = PendingIntent.GetService(this, 0, backgroundServiceIntent,
                            (int)Build.VERSION.SdkInt >= 31 ? PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent : 0);
                    var am = (AlarmManager)GetSystemService(AlarmService);
                    // Interval is in milliseconds, so 900000 gives a 15-minute inexact repeat.
                    // Elapsed-realtime wakeup counts time since boot and wakes the device, and the
                    // first run is due immediately.
                    am.SetInexactRepeating(AlarmType.ElapsedRealtimeWakeup,
                        SystemClock.ElapsedRealtime(),
                         900000L,
                        alarmIntent);
                });

            MessagingCenter.Subscribe<StopBackgroundTask>(this, "StopBackgroundTask",
                message =>
                {
                    var backgroundServiceIntent = new Intent(this, typeof(Tasks.TaskService));
                    StopService(backgroundServiceIntent);

                    // Builds the same pending intent if the stop message arrives first, so that
                    // Cancel can still match an alarm scheduled with an equal intent.
                    if (alarmIntent == null)
                        alarmIntent = PendingIntent.GetService(this, 0, backgroundServiceIntent,
                            (int)Build.VERSION.SdkInt >= 31 ? PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent : 0);
                    var am = (AlarmManager)GetSystemService(AlarmService);
                    am.Cancel(alarmIntent);
                });

            // The bool payload chooses the action: true starts the geolocation service and false
            // stops it.
            MessagingCenterHelper.Subscribe<MoDel.Helpers.BroadcastSource, bool>(this, "GeolocationService",
                (pSender, shouldStart) => {
                    var backgroundServiceIntent = new Intent(this, typeof(GeolocationService));

                    if (shouldStart)
                        StartService(backgroundServiceIntent);
                    else
                        StopService(backgroundServiceIntent);
                });

        }

        /// <summary>
        /// Forwards permission results to both the permissions plugin and Xamarin.Essentials, so
        /// requests made through either library complete.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }

        public static int SdkInt => (int)Build.VERSION.SdkInt;

        public static bool IsLollipopOrNewer
        {
            get
            {
                if (!_isLollipopOrNewer.HasValue)
                    _isLollipopOrNewer = (int)Build.VERSION.SdkInt >= 21;
                return _isLollipopOrNewer.Value;
            }
        }

        public static bool IsMarshmallowOrNewer
        {
            get
            {
                if (!_isMarshmallowOrNewer.HasValue)
                    _isMarshmallowOrNewer = (int)Build.VERSION.SdkInt >= 23;
                return _isMarshmallowOrNewer.Value;
            }
        }

        /// <summary>
        /// Returns true with a null message on success. A resolvable failure returns false with the
        /// system's error string; any other failure returns false with a fixed unsupported-device
        /// text.
        /// </summary>
        private bool IsPlayServicesAvailable(out string errorMessage)
        {
            var resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    errorMessage = GoogleApiAvailability.Instance.GetErrorString(resultCode);
                else
                    errorMessage = "This device is not supported";
                return false;
            }

            errorMessage = null;
            return true;
        }


        /// <summary>
        /// OK first tries the Play Store app link. If no app handles that scheme, it falls back to
        /// the web page, and in both cases the activity then finishes.
        /// </summary>
        private void AskToInstallGoogleServices()
        {
            var builder = new AlertDialog.Builder(this);
            var alert = builder.Create();
            alert.SetTitle(SharedTextResources.GmsRequired);
            alert.SetMessage(SharedTextResources.InstallGms);
            alert.SetButton(SharedTextResources.OK, (c, ev) =>
            {
                try
                {
                    StartActivity(new Intent(Intent.ActionView,
                        Android.Net.Uri.Parse("market://details?id=com.google.android.gms")));
                }
                catch (ActivityNotFoundException)
                {
                    StartActivity(new Intent(Intent.ActionView,
                        Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.google.android.gms")));
                }

                Finish();
            });
            alert.Show();
        }
    }

    /// <summary>
    /// Created before any activity, so the push channels exist before the first message can be
    /// shown.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        internal static readonly string CHANNEL_ID = "push_notification_channel";
        internal static readonly string SILENT_CHANNEL_ID = "push_notification_silent_channel";
        private const string DefaultNotificationChannelName = "General";
        private const string DefaultSilentNotificationChannelName = "General (silent)";

        /// <summary>
        /// Application subclasses need this JNI constructor so the runtime can create the managed
        /// instance.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            CreateNotificationChannel();
        }

        private void InitFirebaseFromEmbeddedJson()
        {
            using System.IO.Stream stream = GetType().Assembly.GetManifestResourceStream("MoDel.Droid.google-services.json");
            using System.IO.StreamReader streamReader = new System.IO.StreamReader(stream);
            // Deserializes the embedded google-services.json into an anonymous shape mirroring
            // that file; properties missing from the JSON keep their defaults.
            var json = Newtonsoft.Json.JsonConvert.DeserializeAnonymousType(streamReader.ReadToEnd(), new
            {
                project_info = new
                {
                    project_number = "",
                    firebase_url = "",
                    project_id = "",
                    storage_bucket = ""
                },
                client = new[] {
            new  {
                client_info = new
                {
                    mobilesdk_app_id = "",
                    android_client_info = new
                    {
                        package_name = ""
                    }
                },
                oauth_client = new[] {
                    new {
                        client_id = "",
                        client_type = 0
                    }
                },
                api_key = new[] {
                    new {
                        current_key = ""
                    }
                },
                services = new
                {
                    appinvite_service = new
                    {
                        other_platform_oauth_client = new[]
                        {
                            new {
                                client_id = "",
                                client_type = 0,
                                ios_info = new
                                {
                                    bundle_id = ""
                                }
                            }
                        }
                    }
                }
            }
                },
                configuration_version = ""
            });

            // Reads only the first client entry and its first API key, so First throws if either
            // array is empty. The project number is used as the GCM sender id.
            var options = new FirebaseOptions.Builder()
              .SetProjectId(json.project_info.project_id)
              .SetApplicationId(json.client.First().client_info.mobilesdk_app_id)
              .SetApiKey(json.client.First().api_key.First().current_key)
              .SetDatabaseUrl(json.project_info.firebase_url)
              .SetStorageBucket(json.project_info.storage_bucket)
              .SetGcmSenderId(json.project_info.project_number)
              .Build();

            FirebaseApp.InitializeApp(this, options);
        }

        /// <summary>
        /// Does nothing below API 26. Re-creating a channel with an existing id does not reset the
        /// user's settings for it, so running this on every start keeps the channels present
        /// without overriding user choices.
        /// </summary>
        private void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
                return;

            var channel = new NotificationChannel(
                CHANNEL_ID,
                DefaultNotificationChannelName,
                NotificationImportance.Default)
            {
                Description = "Firebase Cloud Messages appear in this channel",
            };

            var channel2 = new NotificationChannel(
                SILENT_CHANNEL_ID,
                DefaultSilentNotificationChannelName,
                NotificationImportance.Low)
            {

                Description = "Firebase Cloud Messages appear in this channel",
            };
            // Clearing the sound, together with low importance, makes messages on this channel
            // arrive without an alert sound.
            channel2.SetSound(null, null);

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(channel);
            notificationManager.CreateNotificationChannel(channel2);
        }
    }
}
