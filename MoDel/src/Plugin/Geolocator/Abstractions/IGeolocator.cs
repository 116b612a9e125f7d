using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
    /// <summary>
    /// Enumeration of errors.
    /// </summary>
    public enum GeolocationError
    {
        /// <summary>
        /// Position Unavailable
        /// </summary>
        PositionUnavailable,
        /// <summary>
        /// Unauthorized
        /// </summary>
        Unauthorized
    }

    /// <summary>
    /// Interface for Geolocator
    /// </summary>
    public interface IGeolocator
    {
        /// <summary>
        /// Gets or sets the desired accuracy of the position in meters.
        /// </summary>
        double DesiredAccuracy { get; set; }

        /// <summary>
        /// Gets if you are listening for location changes
        /// </summary>
        bool IsListening { get; }

        /// <summary>
        /// Gets if supports heading
        /// </summary>
        bool SupportsHeading { get; }

        /// <summary>
        /// Gets if geolocation is available on device
        /// </summary>
        bool IsGeolocationAvailable { get; }

        /// <summary>
        /// Gets if geolocation is enabled on device
        /// </summary>
        bool IsGeolocationEnabled { get; }

        /// <summary>
        /// Position error event handler
        /// </summary>
        event EventHandler<PositionErrorEventArgs> PositionError;

        /// <summary>
        /// Raised with the new position while listening is on.
        /// </summary>
        event EventHandler<PositionEventArgs> PositionChanged;

        /// <summary>
        /// Last known location of device
        /// </summary>
        Task<Position> GetLastKnownLocationAsync();

        /// <summary>
        /// Position for device
        /// </summary>
        /// <param name="timeout">Timeout to wait, Default Infinite</param>
        /// <param name="token">Cancelation token</param>
        /// <param name="includeHeading">If you would like to include heading</param>
        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);

        /// <summary>
        /// Get addresses from a position
        /// </summary>
        /// <param name="position">Position</param>
        /// <param name="mapKey">!iOS Only! Bing Maps API Key</param>
        /// <returns>List of addresses</returns>
        Task<IEnumerable<Address>> GetAddressesForPositionAsync(Position position, string mapKey = null);

        /// <summary>
        /// Get positions from a address
        /// </summary>
        /// <param name="address">Address</param>
        /// <param name="mapKey">!iOS Only! Bing Maps API Key</param>
        /// <returns>List of Positions</returns>
        Task<IEnumerable<Position>> GetPositionsForAddressAsync(string address, string mapKey = null);

        /// <summary>
        /// Starts listening for changes
        /// </summary>
        /// <param name="minimumTime">Time</param>
        /// <param name="minimumDistance">Distance in meters</param>
        /// <returns>If succesful</returns>
        Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false, ListenerSettings listenerSettings = null);

        /// <summary>
        /// Stops listening
        /// </summary>
        /// <returns>If succesful</returns>
        Task<bool> StopListeningAsync();
    }

    /// <summary>
    /// Enum ActivityType
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// Other
        /// </summary>
        Other,
        /// <summary>
        /// AutomotiveNavigation
        /// </summary>
        AutomotiveNavigation,
        /// <summary>
        /// Fitness
        /// </summary>
        Fitness,
        /// <summary>
        /// OtherNavigation
        /// </summary>
        OtherNavigation,
    }
}
