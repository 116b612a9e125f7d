// Stand-in for Plugin.Geolocator, written for this machine (the package is not served here).
// There is no GPS: CrossGeolocator.Current serves the positions the host feeds it with
// FeedPosition. The last one fed is the device's position (GetLastKnownLocationAsync,
// GetPositionAsync; the latter waits up to its timeout for a first one). While listening, a fed
// position is raised through PositionChanged when it is at least the listener's minimum time and
// distance from the last one raised. RaiseError raises PositionError. The host sets
// IsGeolocationAvailable / IsGeolocationEnabled; while location is off, fed positions are ignored.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static GeolocatorImplementation Current { get; } = new GeolocatorImplementation();
    }

    public class GeolocatorImplementation : IGeolocator
    {
        private readonly object _sync = new object();
        private Position _last;
        private Position _lastRaised;
        private TaskCompletionSource<Position> _next = NewWaiter();
        private TimeSpan _minimumTime;
        private double _minimumDistance;
        private bool _isListening;
        private bool _isAvailable = true;
        private bool _isEnabled = true;
        private double _desiredAccuracy = 100;

        public event EventHandler<PositionErrorEventArgs> PositionError;

        public event EventHandler<PositionEventArgs> PositionChanged;

        public double DesiredAccuracy
        {
            get { lock (_sync) return _desiredAccuracy; }
            set { lock (_sync) _desiredAccuracy = value; }
        }

        public bool IsListening
        {
            get { lock (_sync) return _isListening; }
        }

        /// <summary>No compass here.</summary>
        public bool SupportsHeading => false;

        /// <summary>Host-settable: whether the device has location hardware; true by default.</summary>
        public bool IsGeolocationAvailable
        {
            get { lock (_sync) return _isAvailable; }
            set { lock (_sync) _isAvailable = value; }
        }

        /// <summary>Host-settable: whether location is switched on; true by default.</summary>
        public bool IsGeolocationEnabled
        {
            get { lock (_sync) return _isEnabled; }
            set { lock (_sync) _isEnabled = value; }
        }

        /// <summary>
        /// Host hook: the device is now at this position. False when location is off or unavailable
        /// (the position is then dropped).
        /// </summary>
        public bool FeedPosition(Position position)
        {
            if (position == null)
                throw new ArgumentNullException(nameof(position));

            TaskCompletionSource<Position> waiting;
            bool raise = false;
            lock (_sync)
            {
                if (!_isAvailable || !_isEnabled)
                    return false;
                _last = position;
                waiting = _next;
                _next = NewWaiter();
                if (_isListening && FarEnough(_lastRaised, position))
                {
                    _lastRaised = position;
                    raise = true;
                }
            }
            waiting.TrySetResult(position);
            if (raise)
                PositionChanged?.Invoke(this, new PositionEventArgs(position));
            return true;
        }

        /// <summary>Host hook: raises PositionError (e.g. Unauthorized when location is switched off).</summary>
        public void RaiseError(GeolocationError error)
        {
            PositionError?.Invoke(this, new PositionErrorEventArgs(error));
        }

        public Task<Position> GetLastKnownLocationAsync()
        {
            lock (_sync)
                return Task.FromResult(_isAvailable && _isEnabled ? _last : null);
        }

        /// <summary>The device's position; without one yet, waits for the first fed (null on timeout).</summary>
        public async Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
        {
            var cancel = token ?? CancellationToken.None;
            Task<Position> next;
            lock (_sync)
            {
                if (!_isAvailable || !_isEnabled)
                    throw new InvalidOperationException("Location is switched off or not available on this device.");
                if (_last != null)
                    return _last;
                next = _next.Task;
            }

            var wait = timeout.HasValue ? timeout.Value : Timeout.InfiniteTimeSpan;
            var first = await Task.WhenAny(next, Task.Delay(wait, cancel)).ConfigureAwait(false);
            cancel.ThrowIfCancellationRequested();
            return first == next ? next.Result : null;
        }

        public Task<IEnumerable<Address>> GetAddressesForPositionAsync(Position position, string mapKey = null) =>
            throw new NotSupportedException("There is no geocoder on this machine.");

        public Task<IEnumerable<Position>> GetPositionsForAddressAsync(string address, string mapKey = null) =>
            throw new NotSupportedException("There is no geocoder on this machine.");

        public Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false, ListenerSettings listenerSettings = null)
        {
            if (minimumTime < TimeSpan.Zero)
                throw new ArgumentOutOfRangeException(nameof(minimumTime));
            if (minimumDistance < 0)
                throw new ArgumentOutOfRangeException(nameof(minimumDistance));
            lock (_sync)
            {
                if (_isListening)
                    throw new InvalidOperationException("This Geolocator is already listening.");
                _minimumTime = minimumTime;
                _minimumDistance = minimumDistance;
                _lastRaised = null;
                _isListening = true;
            }
            return Task.FromResult(true);
        }

        public Task<bool> StopListeningAsync()
        {
            lock (_sync)
                _isListening = false;
            return Task.FromResult(true);
        }

        private bool FarEnough(Position previous, Position position)
        {
            if (previous == null)
                return true;
            return position.Timestamp - previous.Timestamp >= _minimumTime
                && DistanceInMetres(previous, position) >= _minimumDistance;
        }

        private static double DistanceInMetres(Position a, Position b)
        {
            const double earthRadius = 6371000;
            double ToRadians(double degrees) => degrees * Math.PI / 180;
            var dLat = ToRadians(b.Latitude - a.Latitude);
            var dLon = ToRadians(b.Longitude - a.Longitude);
            var h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(ToRadians(a.Latitude)) * Math.Cos(ToRadians(b.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * earthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }

        private static TaskCompletionSource<Position> NewWaiter() =>
            new TaskCompletionSource<Position>(TaskCreationOptions.RunContinuationsAsynchronously);
    }
}
