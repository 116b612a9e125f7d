// Stand-in for Plugin.Geolocator, written for this machine (the package is not served here).
// The types of Plugin.Geolocator.Abstractions that the app's own IGeolocator.cs names but does
// not declare: a position, the event data of a position change and of an error, the listener
// settings, and an address.
using System;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position()
        {
            Timestamp = DateTimeOffset.Now;
        }

        public Position(double latitude, double longitude) : this()
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public DateTimeOffset Timestamp { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>Metres above sea level.</summary>
        public double Altitude { get; set; }

        /// <summary>Horizontal accuracy in metres.</summary>
        public double Accuracy { get; set; }

        /// <summary>Vertical accuracy in metres.</summary>
        public double AltitudeAccuracy { get; set; }

        /// <summary>Metres per second.</summary>
        public double Speed { get; set; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position)
        {
            Position = position ?? throw new ArgumentNullException(nameof(position));
        }

        public Position Position { get; }
    }

    public class PositionErrorEventArgs : EventArgs
    {
        public PositionErrorEventArgs(GeolocationError error)
        {
            Error = error;
        }

        public GeolocationError Error { get; }
    }

    public class ListenerSettings
    {
        public ActivityType ActivityType { get; set; }

        public bool AllowBackgroundUpdates { get; set; }

        public bool DeferLocationUpdates { get; set; }

        public bool ListenForSignificantChanges { get; set; }

        public bool PauseLocationUpdatesAutomatically { get; set; }

        public bool ShowsBackgroundLocationIndicator { get; set; }
    }

    /// <summary>A geocoded address; only named by IGeolocator (there is no geocoder here).</summary>
    public class Address
    {
    }
}
