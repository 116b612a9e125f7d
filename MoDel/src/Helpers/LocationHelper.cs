/*
 * Reads the device location through Xamarin.Essentials and returns it as a Plugin.Geolocator
 * Position, or null when none can be obtained. GetCurrentPosition finds the location and hands it
 * to ToPosition for conversion.
 */
using Plugin.Geolocator.Abstractions;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace MoDel.Helpers
{
    public class LocationHelper
    {
        /// <summary>
        /// Tries the cached location first and waits up to the timeout for a fresh fix only when
        /// none is cached.
        /// </summary>
        public static async Task<Position> GetCurrentPosition(int timeoutInSeconds = 20)
        {
            // Stays null unless a location is converted, so a thrown exception or an empty result
            // both end as a null return.
            var position = default(Position);
            try
            {
                var location = await Xamarin.Essentials.Geolocation.GetLastKnownLocationAsync();
                if(location == default(Location))
                {
                    // With the default argument the request waits at most 20 seconds at medium
                    // accuracy.
                    var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(timeoutInSeconds));
                    location = await Xamarin.Essentials.Geolocation.GetLocationAsync(request);
                }
                if(location != default(Location))
                {
                    position = ToPosition(location);
                }
            }
            catch(Exception)
            {
                // Unable to get location
            }
            if(position == null)
                return null;

            return position;
        }

        static Position ToPosition(Location location)
        {
            // Missing optional readings become 0, so a location without altitude yields Altitude 0
            // rather than null.
            return new Position
            {
                Longitude = location.Longitude,
                Latitude = location.Latitude,
                Accuracy = location.Accuracy.GetValueOrDefault(),
                Altitude = location.Altitude.GetValueOrDefault(),
                Timestamp = location.Timestamp,
                AltitudeAccuracy = location.VerticalAccuracy.GetValueOrDefault(),
                Speed = location.Speed.GetValueOrDefault()
            };
        }
    }
}
