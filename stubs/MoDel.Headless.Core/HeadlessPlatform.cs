// Headless stand-in for the phone's Xamarin.Forms platform on this machine (what Forms.Init does on
// Android): IPlatformServices on the UI loop (RuntimePlatform "Android"), Device.Info with a phone's
// screen, the system styles, an animation ticker, a folder for the isolated store, and HeadlessHost,
// which ties the loop, the platform and the text screen together for the app's host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace MoDel.Headless
{
    public sealed class HeadlessOptions
    {
        /// <summary>The screen in device-independent units (what Device.Info.ScaledScreenSize reports).</summary>
        public Size ScreenSize { get; set; } = new Size(411, 731);

        /// <summary>Pixels per unit: 2.625 is a 420 dpi phone.</summary>
        public double ScalingFactor { get; set; } = 2.625;

        public TargetIdiom Idiom { get; set; } = TargetIdiom.Phone;

        /// <summary>Forms flags, as Forms.SetFlags before Forms.Init.</summary>
        public string[] Flags { get; set; } = new string[0];

        /// <summary>Where the isolated store (GetUserStoreForApplication) keeps its files.</summary>
        public string StoreFolder { get; set; } = Path.Combine(Path.GetTempPath(), "model-headless-store");

        /// <summary>When set, Xamarin.Forms' own warnings (binding errors …) are written here.</summary>
        public TextWriter FormsLog { get; set; }

        /// <summary>Animations run frame by frame in real time when true; when false they jump to their end.</summary>
        public bool Animations { get; set; }

        /// <summary>How long a command may let the UI loop run before the screen is printed.</summary>
        public TimeSpan Settle { get; set; } = TimeSpan.FromSeconds(3);
    }

    /// <summary>The desktop's Xamarin.Forms platform services: everything runs on the UI loop.</summary>
    public sealed class HeadlessPlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();
        readonly UiLoop _loop;
        readonly HeadlessOptions _options;

        public HeadlessPlatformServices(UiLoop loop, HeadlessOptions options)
        {
            _loop = loop;
            _options = options;
        }

        /// <summary>Raised for Device.OpenUri (the phone would open a browser or another app).</summary>
        public event Action<Uri> UriOpened;

        /// <summary>Raised for Application.Quit.</summary>
        public event Action QuitRequested;

        public string RuntimePlatform => Device.Android;
        public bool IsInvokeRequired => !_loop.IsLoopThread;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _loop.Post(action);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => _loop.StartTimer(interval, callback);
        public Ticker CreateTicker() => new LoopTicker(_loop, _options.Animations);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input ?? ""));
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        // Android's text sizes in units (sp).
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Default:
                    return typeof(InputView).IsAssignableFrom(targetElementType) || typeof(Picker).IsAssignableFrom(targetElementType) ? 18 : 14;
                case NamedSize.Micro: return useOldSizes ? 9 : 10;
                case NamedSize.Small: return useOldSizes ? 11 : 14;
                case NamedSize.Medium: return useOldSizes ? 14 : 17;
                case NamedSize.Large: return useOldSizes ? 18 : 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Http.GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStore(_options.StoreFolder);

        public void OpenUriAction(Uri uri) => UriOpened?.Invoke(uri);

        public void QuitApplication() => QuitRequested?.Invoke();

        // No native views measure here: a rough size from the text a view shows, enough for layouts to run.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as InputView)?.Text ?? "";
            double w = Math.Max(40, text.Length * 8), h = 40;
            if (!double.IsInfinity(widthConstraint) && w > widthConstraint)
            {
                h *= Math.Ceiling(w / Math.Max(widthConstraint, 1));
                w = widthConstraint;
            }
            return new SizeRequest(new Size(w, h));
        }
    }

    /// <summary>Device.Info: a phone's screen.</summary>
    public sealed class HeadlessDeviceInfo : DeviceInfo
    {
        readonly HeadlessOptions _options;
        public HeadlessDeviceInfo(HeadlessOptions options) { _options = options; }
        public override Size PixelScreenSize => new Size(_options.ScreenSize.Width * _options.ScalingFactor, _options.ScreenSize.Height * _options.ScalingFactor);
        public override Size ScaledScreenSize => _options.ScreenSize;
        public override double ScalingFactor => _options.ScalingFactor;
    }

    /// <summary>The system styles (Device.Styles keys) that Application reads, with Android's text sizes.</summary>
    public sealed class HeadlessSystemResources : ISystemResourcesProvider
    {
        ResourceDictionary _resources;

        public IResourceDictionary GetSystemResources()
        {
            if (_resources != null) return _resources;
            var d = new ResourceDictionary();
            void Add(string key, double size, FontAttributes attributes = FontAttributes.None)
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = size });
                style.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = attributes });
                d[key] = style;
            }
            Add(Device.Styles.TitleStyleKey, 24, FontAttributes.Bold);
            Add(Device.Styles.SubtitleStyleKey, 16);
            Add(Device.Styles.BodyStyleKey, 16);
            Add(Device.Styles.CaptionStyleKey, 12);
            Add(Device.Styles.ListItemTextStyleKey, 16);
            Add(Device.Styles.ListItemDetailTextStyleKey, 14);
            return _resources = d;
        }
    }

    /// <summary>The animation clock: ticks every 16 ms on the UI loop, or (animations off) ends animations at once.</summary>
    sealed class LoopTicker : Ticker
    {
        readonly UiLoop _loop;
        readonly bool _animations;
        int _generation;

        public LoopTicker(UiLoop loop, bool animations)
        {
            _loop = loop;
            _animations = animations;
        }

        public override bool SystemEnabled => _animations;

        protected override void EnableTimer()
        {
            int generation = ++_generation;
            var last = _loop.Now;
            _loop.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (generation != _generation) return false;
                var now = _loop.Now;
                SendSignals((long)(now - last).TotalMilliseconds);
                last = now;
                return generation == _generation;
            });
        }

        protected override void DisableTimer() => _generation++;
    }

    /// <summary>Where Application.Properties are kept between runs (Android keeps them in the isolated store).</summary>
    public sealed class HeadlessPropertyStore : IDeserializer
    {
        readonly string _file;
        public HeadlessPropertyStore(string folder) { _file = Path.Combine(folder, "PropertyStore.forms"); }

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!File.Exists(_file)) return Task.FromResult<IDictionary<string, object>>(null);
            using (var stream = File.OpenRead(_file))
                return Task.FromResult((IDictionary<string, object>)new System.Runtime.Serialization.DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(stream));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            using (var stream = File.Create(_file))
                new System.Runtime.Serialization.DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }
    }

    /// <summary>The isolated store of the app: a folder.</summary>
    sealed class FolderStore : IIsolatedStorageFile
    {
        readonly string _root;
        public FolderStore(string root) { _root = root; Directory.CreateDirectory(root); }
        string Full(string path) => Path.Combine(_root, path.TrimStart('/', '\\'));
        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    /// <summary>
    /// The headless phone: a UI loop with the stand-in platform installed and a text screen. The app's host
    /// creates one, registers its platform services, then calls LoadApplication and drives it with commands.
    /// </summary>
    public sealed class HeadlessHost : IDisposable
    {
        readonly List<Exception> _errors = new List<Exception>();

        public static HeadlessHost Current { get; private set; }

        public HeadlessOptions Options { get; }
        public UiLoop Loop { get; }
        public HeadlessPlatformServices Platform { get; }
        public Screen Screen { get; }

        /// <summary>Set once Application.Quit was called.</summary>
        public bool QuitRequested { get; private set; }

        /// <summary>URIs the app asked the phone to open (Device.OpenUri), in order.</summary>
        public List<Uri> OpenedUris { get; } = new List<Uri>();

        public HeadlessHost(HeadlessOptions options = null)
        {
            Options = options ?? new HeadlessOptions();
            Loop = new UiLoop();
            Loop.UnhandledException += ReportError;
            Platform = new HeadlessPlatformServices(Loop, Options);
            Platform.UriOpened += uri => OpenedUris.Add(uri);
            Platform.QuitRequested += () => QuitRequested = true;
            Loop.Invoke(() =>
            {
                Device.PlatformServices = Platform;
                Device.Info = new HeadlessDeviceInfo(Options);
                Device.SetIdiom(Options.Idiom);
                Device.SetFlags(Options.Flags);
                DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResources>();
                DependencyService.RegisterSingleton<IDeserializer>(new HeadlessPropertyStore(Options.StoreFolder));
                if (Options.FormsLog != null)
                    Log.Listeners.Add(new DelegateLogListener((category, message) => Options.FormsLog.WriteLine($"[Forms {category}] {message}")));
            });
            Screen = new Screen(this);
            Loop.Idle += Screen.OnIdle;
            Current = this;
        }

        public Application Application => Loop.Invoke(() => Application.Current);

        /// <summary>What LoadApplication and the activity's start do: create the app on the UI loop, start it, let it settle.</summary>
        public Application LoadApplication(Func<Application> create)
        {
            var app = Loop.Invoke(() =>
            {
                var a = create();
                Application.SetCurrentApplication(a);
                a.SendStart();
                return a;
            });
            Settle();
            return app;
        }

        /// <summary>Runs code on the UI loop and waits for it.</summary>
        public void Run(Action action) => Loop.Invoke(action);
        public T Run<T>(Func<T> func) => Loop.Invoke(func);

        /// <summary>
        /// Lets the UI loop finish what the last action started: until idle, repeating timers aside (see
        /// UiLoop.RunUntilIdle), at most max (default Options.Settle). False: still busy at the deadline.
        /// </summary>
        public bool Settle(TimeSpan? max = null) => Loop.RunUntilIdle(max ?? Options.Settle, settle: true);

        /// <summary>
        /// `wait N`: N seconds pass, as for a user who waits; the UI loop, its timers and the app's background work
        /// run meanwhile. False: still busy at the end.
        /// </summary>
        public bool Wait(TimeSpan time)
        {
            var end = DateTime.UtcNow + time;
            Loop.RunUntilIdle(time);
            var left = end - DateTime.UtcNow;
            if (left > TimeSpan.Zero) System.Threading.Thread.Sleep(left);
            return Loop.RunUntilIdle(TimeSpan.Zero);
        }

        /// <summary>The app goes to the background (Android's OnPause/OnStop) and comes back.</summary>
        public void Sleep() { Loop.Invoke(() => Application.Current?.SendSleep()); Settle(); }
        public void Resume() { Loop.Invoke(() => Application.Current?.SendResume()); Settle(); }

        /// <summary>Records an exception that escaped UI code (TakeErrors hands them out).</summary>
        public void ReportError(Exception ex)
        {
            lock (_errors) _errors.Add(ex);
        }

        /// <summary>Exceptions that escaped UI code since the last call (on a phone each would end the app).</summary>
        public List<Exception> TakeErrors()
        {
            lock (_errors)
            {
                var list = _errors.ToList();
                _errors.Clear();
                return list;
            }
        }

        public void Dispose()
        {
            Screen.Detach();
            Loop.Dispose();
            if (Current == this) Current = null;
        }
    }
}
