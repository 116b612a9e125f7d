// Headless stand-in for the phone (MainActivity's part) on this machine: starts MoDel as MoDelDroid's
// MainActivity.OnCreate does for the shared app (App's device fields and data folder, the package inits,
// the Forms flags and Forms.Init through the headless platform, the platform services of 004, the message
// subscriptions for the background task and location services, then LoadApplication), stands in for
// the activity's lifecycle (OnPause/OnResume: `sleep`, `resume`; OnBackPressed: `back`), for Firebase
// (`token`, `push`), the status bar (`tapnotify`), the camera (`photo`), a finger on a drawing surface
// (`draw`), the network (`offline`, `online`) and the GPS (`gps`), and prints, as lines starting with
// "~", what the app hands to the phone: links opened, calls, e-mails, snackbars, notifications, the
// clipboard. Start is also the entry the tests use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using DLToolkit.Forms.Controls;
using MoDel.CrossPlatformServices;
using MoDel.Headless.CrossPlatformServices;
using MoDel.Headless.Services;
using MoDel.Helpers;
using MoDel.Localization;
using MoDel.Logging;
using MoDel.Tasks;
using MoDel.UI;
using MoDel.UI.Helpers;
using MoDel.Views;
using Plugin.Geolocator;
using Plugin.LocalNotification;
using Plugin.Media;
using Plugin.Messaging;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using XF.Material.Forms.UI.Dialogs;
using www.ralrador.com.MoDel.Entities;
using DeviceType = www.ralrador.com.MoDel.Entities.DeviceType;

namespace MoDel.Headless
{
    public sealed class HeadlessApp : IDisposable
    {
        /// <summary>The running app (the activity); services registered with DependencyService reach the host through it.</summary>
        public static HeadlessApp Current { get; private set; }

        /// <summary>Where the app keeps its data when no folder is named: ~/.model-headless.</summary>
        public static string DefaultDataFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".model-headless");

        public const string DeviceIdFileName = "device-id";
        public const string LogFileName = "model.log";

        readonly object _notificationsGate = new object();
        readonly Dictionary<int, string> _notificationsShown = new Dictionary<int, string>();
        readonly List<Action> _unhook = new List<Action>();
        Timer _notificationPoll;
        static readonly IWebProxy _network = HttpClient.DefaultProxy;
        string _nextPhoto;
        bool _disposed;

        public string DataFolder { get; }
        public HeadlessHost Host { get; }
        public CommandReader Commands { get; }
        /// <summary>Where the screens and the "~" lines go (synchronized: the app prints from any thread).</summary>
        public TextWriter Output { get; }

        public TaskService TaskService { get; }
        public GeolocationService GeolocationService { get; }
        public FcmMessagingService Fcm { get; }
        public AnalyticsTracker Analytics { get; }

        /// <summary>MainActivity.IsInForeground: true between OnResume and OnPause.</summary>
        public bool IsInForeground { get; private set; }

        /// <summary>Set once ICloseApplication closed the app.</summary>
        public bool Closed { get; private set; }

        HeadlessApp(string dataFolder, TextWriter output, HeadlessOptions options)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            Output = TextWriter.Synchronized(output ?? Console.Out);
            TaskService = new TaskService(Print);
            GeolocationService = new GeolocationService(Print);
            Fcm = new FcmMessagingService();
            Analytics = new AnalyticsTracker();

            options = options ?? new HeadlessOptions();
            // Forms flags must be set before Forms.Init, or they are ignored.
            options.Flags = (options.Flags ?? new string[0]).Union(new[] { "CarouselView_Experimental" }).ToArray();
            if (options.StoreFolder == new HeadlessOptions().StoreFolder)
                options.StoreFolder = Path.Combine(DataFolder, "IsolatedStorage");

            // The log and the preferences live in the data folder from the first line on; the log in its
            // diagnostics folder, whose files the app's diagnostics upload sends.
            SeriLogger.LogFile = Path.Combine(DataFolder, App.DiagnosticsFolderName, LogFileName);
            Preferences.StorageFolder = DataFolder;

            // The package inits of OnCreate that the stand-ins need (the others have nothing to set up here).
            FlowListView.Init();

            App.VersionNumber = Metadata("ApplicationDisplayVersion") ?? "1.0";
            App.VersionCode = int.TryParse(Metadata("ApplicationVersion"), out var code) ? code : 1;
            App.OsType = PDAClientOSType.Android;
            App.DeviceType = DeviceType.Mobile;
            App.DeviceId = DeviceIdOf(DataFolder);
            App.DeviceModel = string.IsNullOrWhiteSpace(Xamarin.Essentials.DeviceInfo.Model) ? "Unknown" : Xamarin.Essentials.DeviceInfo.Model;
            App.DataFolderPath = DataFolder;

            // Forms.Init: the headless platform (UI loop, platform services, the screen).
            Host = new HeadlessHost(options);
            Current = this;

            // The platform services 004 provides.
            DependencyService.RegisterSingleton<ISeriLogger>(new SeriLogger());
            DependencyService.RegisterSingleton<ICloseApplication>(new ApplicationCloser());
            DependencyService.RegisterSingleton<ILocalize>(new Localize());
            DependencyService.RegisterSingleton<IStorage>(new StorageHelper());
            DependencyService.RegisterSingleton<IImageResizer>(new ImageResizer());
            DependencyService.RegisterSingleton<IAnalyticsTracker>(Analytics);
            DependencyService.RegisterSingleton<ILocationSettingsService>(new LocationSettingsService());
            DependencyService.RegisterSingleton<ISafeAreaInsetsProvider>(new SafeAreaInsetsProvider());
            SubscribeServiceMessages();

            // GetScreenInfo: the density of the headless screen.
            App.Dpi = (int)Math.Round(options.ScalingFactor * 160);
            App.DpiType = DpiTypeOf(App.Dpi);

            HookPhone();
            DrawingSurfaces.AddRules(Host.Screen);

            Commands = new CommandReader(Host, Output);
            RegisterCommands();
        }

        /// <summary>
        /// Starts MoDel in dataFolder (null: DefaultDataFolder) as the phone does, and returns it with its
        /// host (Host: the screen, the UI loop) and command reader (Commands.Execute / Commands.Run).
        /// </summary>
        public static HeadlessApp Start(string dataFolder = null, TextWriter output = null, HeadlessOptions options = null)
        {
            var app = new HeadlessApp(dataFolder ?? DefaultDataFolder, output, options);
            try
            {
                // LoadApplication runs after every init above: App builds pages that depend on them.
                app.Host.LoadApplication(() => new App());
                // OnResume after OnCreate/OnStart.
                app.IsInForeground = true;
                app.CheckNotifications();
            }
            catch (Exception ex)
            {
                // As MainActivity: the fatal entry is written before the exception takes the program down.
                try { EventManager.LogException(ex, EventLevel.Fatal).Wait(TimeSpan.FromSeconds(10)); }
                catch (Exception) { }
                app.Dispose();
                throw;
            }
            return app;
        }

        // ------------------------------------------------------------------ MainActivity's subscriptions

        void SubscribeServiceMessages()
        {
            MessagingCenter.Subscribe<StartBackgroundTask>(this, "StartBackgroundTask", message => TaskService.Start());
            MessagingCenter.Subscribe<StopBackgroundTask>(this, "StopBackgroundTask", message => TaskService.Stop());
            MessagingCenterHelper.Subscribe<BroadcastSource, bool>(this, "GeolocationService", (sender, shouldStart) =>
            {
                if (shouldStart) GeolocationService.Start();
                else GeolocationService.Stop();
            });
            _unhook.Add(() =>
            {
                MessagingCenter.Unsubscribe<StartBackgroundTask>(this, "StartBackgroundTask");
                MessagingCenter.Unsubscribe<StopBackgroundTask>(this, "StopBackgroundTask");
                MessagingCenterHelper.Unsubscribe<BroadcastSource, bool>(this, "GeolocationService");
            });
        }

        // ------------------------------------------------------------------ what the app hands to the phone

        /// <summary>Prints a line of what the phone did or showed ("~ …").</summary>
        public void Print(string line)
        {
            if (_disposed) return;
            Output.WriteLine("~ " + line);
            Output.Flush();
        }

        void HookPhone()
        {
            Action<Uri> launched = uri => Print("another app opens " + uri);
            Action<Uri> browsed = uri => Print("the browser opens " + uri);
            Action<Uri> openUri = uri => Print("the phone opens " + uri);
            Action<string> called = number => Print("phone call to " + number);
            Action<EmailMessage> mailed = mail => Print("e-mail app opens a message to " + string.Join(", ", mail.Recipients));
            EventHandler<SnackbarEventArgs> snackbar = (sender, e) =>
                Print($"snackbar \"{e.Message}\"" + (string.IsNullOrEmpty(e.ActionButtonText) ? "" : $" [{e.ActionButtonText}]")
                      + $" for {e.Duration / 1000.0:0.#} s");
            EventHandler<EventArgs> clipboard = (sender, e) => Print($"clipboard: \"{Clipboard.GetTextAsync().Result}\"");
            Action<string> photo = source =>
            {
                var file = Interlocked.Exchange(ref _nextPhoto, null);
                Print($"the {source} is asked for a picture: " + (file == null ? "the user cancels" : "the user picks " + file));
            };

            Launcher.Opened += launched;
            Browser.Opened += browsed;
            Host.Platform.UriOpened += openUri;
            PhoneDialer.CallMade += called;
            EmailMessenger.EmailSent += mailed;
            MaterialDialog.SnackbarShown += snackbar;
            Clipboard.ClipboardContentChanged += clipboard;
            CrossMedia.Current.PhotoRequested += photo;
            Host.Loop.Idle += CheckNotifications;
            _notificationPoll = new Timer(_ => CheckNotifications(), null, 250, 250);
            _unhook.Add(() =>
            {
                Launcher.Opened -= launched;
                Browser.Opened -= browsed;
                Host.Platform.UriOpened -= openUri;
                PhoneDialer.CallMade -= called;
                EmailMessenger.EmailSent -= mailed;
                MaterialDialog.SnackbarShown -= snackbar;
                Clipboard.ClipboardContentChanged -= clipboard;
                CrossMedia.Current.PhotoRequested -= photo;
                Host.Loop.Idle -= CheckNotifications;
                _notificationPoll?.Dispose();
            });
        }

        /// <summary>Prints the local notifications the app has shown or taken away since the last look.</summary>
        void CheckNotifications()
        {
            if (_disposed) return;
            lock (_notificationsGate)
            {
                var now = NotificationCenter.Current.Notifications;
                foreach (var n in now)
                {
                    var text = $"\"{n.Title}\" — \"{n.Description}\"" + (n.Ongoing ? " (ongoing)" : "");
                    if (_notificationsShown.TryGetValue(n.NotificationId, out var shown) && shown == text) continue;
                    _notificationsShown[n.NotificationId] = text;
                    Print($"notification {n.NotificationId}: {text}  (tapnotify {n.NotificationId})");
                }
                foreach (var id in _notificationsShown.Keys.Where(id => now.All(n => n.NotificationId != id)).ToList())
                {
                    _notificationsShown.Remove(id);
                    Print($"notification {id} gone");
                }
            }
        }

        // ------------------------------------------------------------------ commands

        void RegisterCommands()
        {
            Commands.Register("push", Push);
            Commands.Register("token", a =>
            {
                Need(a, 1, "token T");
                bool changed = Host.Run(() => FcmMessagingService.OnNewToken(a[0]));
                Print(changed ? $"new FCM token {a[0]} handed to the app (FCMTokenChanged)" : "the token is the one the app has: nothing to do");
            });
            Commands.Register("tapnotify", a =>
            {
                Need(a, 1, "tapnotify N");
                TapNotification(int.TryParse(a[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out var id)
                    ? id : throw new ArgumentException($"\"{a[0]}\" is not a notification number"));
            });
            Commands.Register("photo", a =>
            {
                Need(a, 1, "photo FILE | photo cancel");
                string path = string.Join(" ", a);
                if (path == "cancel")
                {
                    _nextPhoto = null;
                    CrossMedia.Current.SetNextPhoto(null);
                    Print("the next camera or gallery request will be cancelled");
                    return;
                }
                path = Path.GetFullPath(path);
                if (!File.Exists(path)) throw new ArgumentException($"there is no file {path}");
                _nextPhoto = path;
                CrossMedia.Current.SetNextPhoto(path);
                Print("the next camera or gallery request returns " + path);
            });
            Commands.Register("draw", a =>
            {
                Need(a, 1, "draw N [x,y x,y …]   (points as fractions 0..1 of the surface)");
                int number = int.TryParse(a[0].Trim('[', ']'), out var n) ? n : throw new ArgumentException($"\"{a[0]}\" is not an element number");
                var points = a.Skip(1).Select(ParsePoint).ToList();
                Print(DrawingSurfaces.Draw(Host, number, points));
            });
            Commands.Register("offline", a =>
            {
                Connectivity.SetNetworkAccess(NetworkAccess.None);
                // The app's calls go through a proxy on a loopback port that nothing listens on, so they fail to connect.
                var nowhere = new TcpListener(IPAddress.Loopback, 0);
                nowhere.Start();
                var proxy = new WebProxy("http://" + nowhere.LocalEndpoint);
                nowhere.Stop();
                WebRequest.DefaultWebProxy = HttpClient.DefaultProxy = proxy;
                Print("the phone has no network");
            });
            Commands.Register("online", a =>
            {
                Connectivity.SetNetworkAccess(NetworkAccess.Internet);
                WebRequest.DefaultWebProxy = HttpClient.DefaultProxy = _network;
                Print("the phone is online");
            });
            Commands.Register("gps", Gps);
            Commands.Register("sleep", a => Sleep());
            Commands.Register("resume", a => Resume());
            Commands.Register("back", a => Back());
        }

        static void Need(string[] args, int count, string usage)
        {
            if (args.Length < count) throw new ArgumentException("usage: " + usage);
        }

        static Point ParsePoint(string word)
        {
            var parts = word.Split(',');
            if (parts.Length == 2
                && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
                && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
                return new Point(x, y);
            throw new ArgumentException($"\"{word}\" is not a point x,y (fractions 0..1 of the surface)");
        }

        /// <summary>`push key=value …`: a message as Firebase hands it to FCMMessagingService (on a worker thread).</summary>
        void Push(string[] args)
        {
            Need(args, 1, "push key=value …   (e.g. push request_name=push_job job_guid=… title=… body=…)");
            var data = new Dictionary<string, string>();
            foreach (var word in args)
            {
                int eq = word.IndexOf('=');
                if (eq <= 0) throw new ArgumentException($"\"{word}\" is not key=value");
                data[word.Substring(0, eq)] = word.Substring(eq + 1);
            }
            bool foreground = IsInForeground;
            var shown = Task.Run(() => Fcm.OnMessageReceived(data, foreground)).GetAwaiter().GetResult();
            if (foreground)
                Print("push message handed to the app (FCMNotificationHandled)");
            else if (shown != null)
                Print($"push notification {shown.Id}: \"{shown.Title}\"" + (shown.Text == null ? "" : $" — \"{shown.Text}\"")
                      + $" ({(shown.Sound ? "with sound" : "silent")})  (tapnotify {shown.Id})");
            else
                Print("push message received in the background; the user's settings show no notification for it");
        }

        /// <summary>The user taps notification N: the app comes to the front, and the tap (a local notification's, or a push message's data) reaches the app.</summary>
        void TapNotification(int id)
        {
            bool local = NotificationCenter.Current.Notifications.Any(n => n.NotificationId == id);
            if (!local && !Fcm.IsShown(id))
                throw new ArgumentException($"there is no notification {id}");
            // The tap starts MainActivity (single top): OnNewIntent hands the tap on, then OnResume.
            if (local) Host.Run(() => NotificationCenter.Current.Tap(id));
            else
            {
                // A push notification's tap hands its message data to the app ("FCMNotificationClicked").
                var data = new Dictionary<string, string>(Fcm.Notifications.First(n => n.Id == id).Data);
                Fcm.Tap(id);
                Host.Run(() => MessagingCenter.Send(new BroadcastSource(), "FCMNotificationClicked", data));
            }
            Print($"notification {id} tapped");
            if (!IsInForeground) Resume();
            CheckNotifications();
        }

        /// <summary>`gps LAT LON`: the device is now there (the Geolocator and Essentials stand-ins both hear of it).</summary>
        void Gps(string[] args)
        {
            // `gps off` / `gps on`: the phone's location switch. Switched off while the app listens, the
            // last provider goes and the listener reports PositionUnavailable, as the plugin does on Android.
            if (args.Length == 1 && (args[0] == "off" || args[0] == "on"))
            {
                bool on = args[0] == "on";
                bool listening = CrossGeolocator.Current.IsListening;
                CrossGeolocator.Current.IsGeolocationEnabled = on;
                if (!on && listening)
                    Host.Run(() => CrossGeolocator.Current.RaiseError(Plugin.Geolocator.Abstractions.GeolocationError.PositionUnavailable));
                Print(on ? "location is on" : "location is off on the phone");
                return;
            }
            Need(args, 2, "gps LAT LON | gps off | gps on");
            if (!double.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) || lat < -90 || lat > 90
                || !double.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lon) || lon < -180 || lon > 180)
                throw new ArgumentException("usage: gps LAT LON (degrees, e.g. gps 51.5072 -0.1276)");
            Xamarin.Essentials.Geolocation.SetLocation(new Location(lat, lon));
            bool taken = CrossGeolocator.Current.FeedPosition(new Plugin.Geolocator.Abstractions.Position(lat, lon));
            if (!taken)
            {
                Print("location is off on the phone: the position is dropped");
                return;
            }
            Print($"the phone is at {lat.ToString(CultureInfo.InvariantCulture)}, {lon.ToString(CultureInfo.InvariantCulture)}"
                  + (GeolocationService.IsRunning ? " (the location service hands it to the app)" : ""));
            // The location service's handling of the position, before the screen is printed.
            GeolocationService.LastUpdate.Wait(Host.Options.Settle);
        }

        // ------------------------------------------------------------------ the activity's lifecycle

        /// <summary>OnPause + OnStop: the app goes to the background.</summary>
        public void Sleep()
        {
            if (!IsInForeground)
            {
                Print("the app is already in the background");
                return;
            }
            IsInForeground = false;
            Host.Run(() => PageService.SavedStatePage = PageService.CurrentPage);
            Host.Sleep();
            Print("the app is in the background");
        }

        /// <summary>OnRestart + OnResume: the app comes back to the front.</summary>
        public void Resume()
        {
            if (IsInForeground)
            {
                Print("the app is already in the front");
                return;
            }
            Host.Resume();
            IsInForeground = true;
            Print("the app is in the front");
        }

        /// <summary>
        /// MainActivity.OnBackPressed: an open dialog or popup takes the press; else a ContentPageBase that
        /// overrides the back button handles it; else the app's root page (navigation pops, a modal page
        /// closes), and when nothing handles it the activity goes to the background.
        /// </summary>
        public void Back()
        {
            if (!IsInForeground)
            {
                Print("the app is in the background: the back button is not the app's (resume first)");
                return;
            }
            bool overlay = Host.Run(() => Host.Screen.Dialogs.Count > 0 || PopupNavigation.Instance.PopupStack.Count > 0);
            if (!overlay)
            {
                bool custom = Host.Run(() =>
                {
                    if (GetCurrentPage() is ContentPageBase basePage && basePage.EnableBackButtonOverride)
                    {
                        App.InvokeOnMainThreadAsync(basePage.OnCustomBackButtonPressed);
                        return true;
                    }
                    return false;
                });
                if (custom) return;
            }
            if (!Host.Screen.Back())
            {
                Print("nothing in the app handled back: Android puts it in the background");
                Sleep();
            }
        }

        /// <summary>MainActivity.GetCurrentPage: PageService's page first, else the top of the (detail's) navigation stack.</summary>
        static Page GetCurrentPage()
        {
            if (PageService.CurrentPage != null) return PageService.CurrentPage;
            var main = Xamarin.Forms.Application.Current?.MainPage;
            if (main is MasterDetailPage masterDetailPage)
                return (masterDetailPage.Detail as NavigationPage)?.Navigation.NavigationStack.LastOrDefault();
            return main?.Navigation.NavigationStack.LastOrDefault();
        }

        /// <summary>ICloseApplication: the program stops taking commands.</summary>
        internal void Close()
        {
            if (Closed) return;
            Closed = true;
            Print("the app closed itself");
            Host.Platform.QuitApplication();
        }

        // ------------------------------------------------------------------ the device

        /// <summary>Android's ANDROID_ID: 16 hex digits made once per data folder (kept in its device-id file).</summary>
        static string DeviceIdOf(string folder)
        {
            var file = Path.Combine(folder, DeviceIdFileName);
            if (File.Exists(file))
            {
                var kept = File.ReadAllText(file).Trim();
                if (kept.Length > 0) return kept;
            }
            var id = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant();
            File.WriteAllText(file, id + Environment.NewLine);
            return id;
        }

        /// <summary>GetScreenInfo's names of Android's density buckets.</summary>
        static string DpiTypeOf(int dpi)
        {
            switch (dpi)
            {
                case 120: return "ldpi";
                case 160: return "mdpi";
                case 213: return "tvdpi";
                case 240: return "hdpi";
                case 320: return "xhdpi";
                case 480: return "xxhdpi";
                case 640: return "xxxhdpi";
                case 260: return "260dp";
                case 300: return "300dp";
                case 340: return "340dp";
                case 360: return "360dp";
                case 400: return "400dp";
                case 420: return "420dp";
                case 560: return "560dp";
                default: return "undefined";
            }
        }

        static string Metadata(string key) =>
            typeof(HeadlessApp).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().FirstOrDefault(m => m.Key == key)?.Value;

        public void Dispose()
        {
            if (_disposed) return;
            TaskService.Dispose();
            GeolocationService.Dispose();
            foreach (var unhook in _unhook)
                try { unhook(); } catch (Exception) { }
            _disposed = true;
            Host.Dispose();
            try { Serilog.Log.CloseAndFlush(); } catch (Exception) { }
            if (Current == this) Current = null;
        }
    }
}
