// Stand-in for Xamarin.Essentials (Geolocation, Location, GeolocationRequest), written for this
// machine: the served package throws NotImplementedInReferenceAssembly here. There is no GPS:
// the host feeds positions through Geolocation.SetLocation. GetLastKnownLocationAsync returns the
// last one fed (or null); GetLocationAsync returns it too, or waits up to the request's timeout
// for the host to feed one, and returns null if none comes.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Medium
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }

        public TimeSpan Timeout { get; set; }
    }

    public class Location
    {
        public Location()
        {
            Timestamp = DateTimeOffset.UtcNow;
        }

        public Location(double latitude, double longitude) : this()
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public DateTimeOffset Timestamp { get; set; }

        /// <summary>Horizontal accuracy in metres.</summary>
        public double? Accuracy { get; set; }

        public double? VerticalAccuracy { get; set; }

        public double? Altitude { get; set; }

        /// <summary>Speed in metres per second.</summary>
        public double? Speed { get; set; }
    }

    public static class Geolocation
    {
        private static readonly object Sync = new object();
        private static Location _last;
        private static TaskCompletionSource<Location> _next = NewWaiter();

        /// <summary>Host hook: the device's current position (null = no fix).</summary>
        public static void SetLocation(Location location)
        {
            TaskCompletionSource<Location> waiting = null;
            lock (Sync)
            {
                _last = location;
                if (location != null)
                {
                    waiting = _next;
                    _next = NewWaiter();
                }
            }
            waiting?.TrySetResult(location);
        }

        public static Task<Location> GetLastKnownLocationAsync()
        {
            lock (Sync)
                return Task.FromResult(_last);
        }

        public static async Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            Task<Location> next;
            lock (Sync)
            {
                if (_last != null)
                    return _last;
                next = _next.Task;
            }

            if (request.Timeout <= TimeSpan.Zero)
                return null;
            var first = await Task.WhenAny(next, Task.Delay(request.Timeout)).ConfigureAwait(false);
            return first == next ? next.Result : null;
        }

        private static TaskCompletionSource<Location> NewWaiter() =>
            new TaskCompletionSource<Location>(TaskCreationOptions.RunContinuationsAsynchronously);
    }
}
