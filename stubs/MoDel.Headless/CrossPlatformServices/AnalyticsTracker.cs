// Headless stand-in for the phone (MainActivity's part) on this machine: the IAnalyticsTracker that 004's
// AnalyticsTracker provides. There each event goes to Firebase Analytics with its parameters as strings;
// here there is no Firebase: each event is kept in Events (for tests) and written to the app's log.
using System.Collections.Generic;
using System.Linq;
using MoDel.CrossPlatformServices;
using Serilog;

namespace MoDel.Headless.CrossPlatformServices
{
    public class AnalyticsTracker : IAnalyticsTracker
    {
        readonly List<(string EventId, IReadOnlyDictionary<string, string> Parameters)> _events =
            new List<(string, IReadOnlyDictionary<string, string>)>();

        /// <summary>The events logged so far, oldest first (Parameters is null for an event without).</summary>
        public IReadOnlyList<(string EventId, IReadOnlyDictionary<string, string> Parameters)> Events
        {
            get { lock (_events) return _events.ToArray(); }
        }

        public void TrackEvent(string eventId) => TrackEvent(eventId, null);

        public void TrackEvent(string eventId, string paramName, string value) =>
            TrackEvent(eventId, new Dictionary<string, string> { { paramName, value } });

        public void TrackEvent(string eventId, IDictionary<string, string> parameters)
        {
            var copy = parameters == null ? null : new Dictionary<string, string>(parameters);
            lock (_events) _events.Add((eventId, copy));
            Log.Information("Analytics event {EventId} {Parameters}", eventId,
                copy == null ? "" : string.Join(", ", copy.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
