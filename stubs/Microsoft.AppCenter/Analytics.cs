// Stand-in for Microsoft.AppCenter.Analytics, written for this machine (the package is not
// served here). Once AppCenter.Start has started Analytics, and while it is enabled, each
// TrackEvent is kept in Events and raised through EventTracked for the host and tests.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        private static readonly object Sync = new object();
        private static readonly List<string> Tracked = new List<string>();
        private static bool _enabled = true;

        /// <summary>Host hook: raised with the name of each event recorded.</summary>
        public static event Action<string> EventTracked;

        /// <summary>The names of the events recorded so far, oldest first.</summary>
        public static IReadOnlyList<string> Events
        {
            get { lock (Sync) return Tracked.ToArray(); }
        }

        public static Task SetEnabledAsync(bool enabled)
        {
            lock (Sync)
                _enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackEvent(string name)
        {
            if (string.IsNullOrEmpty(name))
                return;
            lock (Sync)
            {
                if (!_enabled || !AppCenter.IsStarted(typeof(Analytics)))
                    return;
                Tracked.Add(name);
            }
            EventTracked?.Invoke(name);
        }
    }
}
