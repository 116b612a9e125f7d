/*
 * Sends analytics events to Firebase Analytics. The two shorter overloads both call the dictionary
 * overload, which gets the Firebase instance for the current application context and logs the
 * event. A null dictionary logs the event with no parameters; otherwise each key/value pair is
 * copied into an Android Bundle as a string.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Firebase.Analytics;
using MoDel.CrossPlatformServices;

namespace MoDel.Droid.CrossPlatformServices
{
    public class AnalyticsTracker : IAnalyticsTracker
    {
        public void TrackEvent(string eventId)
        {
            // Passing null skips building a Bundle, so the event is logged without parameters.
            TrackEvent(eventId, null);
        }

        public void TrackEvent(string eventId, string paramName, string value)
        {
            // Wraps the single name/value pair in a one-entry dictionary so all logging goes
            // through one path.
            TrackEvent(eventId, new Dictionary<string, string> { { paramName, value } });
        }

        public void TrackEvent(string eventId, IDictionary<string, string> parameters)
        {
            var firebaseAnalytics = FirebaseAnalytics.GetInstance(Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext);

            if (parameters == null)
            {
                firebaseAnalytics.LogEvent(eventId, null);
            }
            else
            {
                var bundle = new Bundle();

                foreach (var param in parameters)
                {
                    // Every value is stored as a string, so callers must format numbers
                    // themselves.
                    bundle.PutString(param.Key, param.Value);
                }

                firebaseAnalytics.LogEvent(eventId, bundle);
            }
        }
    }
}
