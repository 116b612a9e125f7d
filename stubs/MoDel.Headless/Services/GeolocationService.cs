// Headless stand-in for the phone (MainActivity's part) on this machine: the location service that
// MainActivity starts and stops on the shared code's "GeolocationService" message (true: start, false:
// stop). While it runs, each position the Geolocator stand-in raises (the host's `gps` command feeds them)
// goes to GeolocationManager.Current.UpdatePosition, which collects and sends it; on Android the service
// runs in the foreground with a notification made of App.LocationServiceTitle and LocationServiceText.
using System;
using System.Threading.Tasks;
using MoDel.Geolocation;
using MoDel.Logging;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Headless.Services
{
    public sealed class GeolocationService : IDisposable
    {
        readonly object _gate = new object();
        readonly Action<string> _print;
        bool _running;
        Task _lastUpdate = Task.CompletedTask;

        public GeolocationService(Action<string> print)
        {
            _print = print;
        }

        public bool IsRunning
        {
            get { lock (_gate) return _running; }
        }

        /// <summary>The handling of the last position raised (done once UpdatePosition has finished).</summary>
        public Task LastUpdate
        {
            get { lock (_gate) return _lastUpdate; }
        }

        public void Start()
        {
            lock (_gate)
            {
                if (_running) return;
                _running = true;
                CrossGeolocator.Current.PositionChanged += OnPositionChanged;
            }
            _print?.Invoke($"location service started (its notification: \"{Safe(() => App.LocationServiceTitle)}\" — \"{Safe(() => App.LocationServiceText)}\")");
        }

        public void Stop()
        {
            lock (_gate)
            {
                if (!_running) return;
                _running = false;
                CrossGeolocator.Current.PositionChanged -= OnPositionChanged;
            }
            _print?.Invoke("location service stopped");
        }

        void OnPositionChanged(object sender, PositionEventArgs e)
        {
            var position = e.Position;
            var update = Task.Run(async () =>
            {
                try
                {
                    await GeolocationManager.Current.UpdatePosition(position);
                }
                catch (Exception ex)
                {
                    await EventManager.LogException(ex, EventLevel.Error);
                }
            });
            lock (_gate) _lastUpdate = update;
        }

        static string Safe(Func<string> text)
        {
            try { return text(); }
            catch (Exception) { return ""; }
        }

        public void Dispose() => Stop();
    }
}
