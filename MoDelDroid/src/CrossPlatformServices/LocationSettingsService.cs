/*
 * Opens the system location settings screen, using the current activity if there is one and the
 * application context if not. The result is true once the screen was started and false when no
 * context was found or starting it threw.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Locations;
using MoDel.CrossPlatformServices;

namespace MoDel.Droid.CrossPlatformServices
{
    public class LocationSettingsService : ILocationSettingsService
    {
        /// <summary>
        /// Always false in this implementation.
        /// </summary>
        public bool IsDisabled => false;

        public async Task<bool> OpenLocationSettings()
        {
            var context = GetContext();

            if (context is null)
            {
                // With no context there is nothing to start an activity from, so the call reports
                // failure.
                return await Task.FromResult(false);
            }

            try
            {
                var intent = new Intent();
                // This string is the value of Android's location source settings action.
                intent.SetAction("android.settings.LOCATION_SOURCE_SETTINGS");
                context.StartActivity(intent);

                return await Task.FromResult(true);
            }
            catch
            {
                // Any exception from building or starting the intent becomes a false result.
                return await Task.FromResult(false);
            }
        }

        static Context GetContext()
        {
            // The activity is preferred; the application context is the fallback when no activity
            // is current.
            Context context = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
            if (context is null)
            {
                context = Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext;
            }

            return context;
        }
    }
}
