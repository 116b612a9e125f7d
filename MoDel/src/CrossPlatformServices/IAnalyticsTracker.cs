/*
 * Records analytics events by id, with no parameters, one named parameter, or a map of parameters.
 */
using System.Collections.Generic;

namespace MoDel.CrossPlatformServices
{
    public interface IAnalyticsTracker
    {
        void TrackEvent(string eventId);

        void TrackEvent(string eventId, string paramName, string value);

        void TrackEvent(string eventId, IDictionary<string, string> parameters);
    }
}
