// Stand-in for Microsoft.AppCenter.Crashes, written for this machine (the package is not served
// here). Once AppCenter.Start has started Crashes, and while it is enabled, each TrackError is
// kept in Errors and raised through ErrorTracked for the host and tests. There are no crash
// reports from earlier runs here, so ShouldProcessErrorReport is only kept.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>A file attached to an error report (the app passes none).</summary>
    public class ErrorAttachmentLog
    {
    }

    /// <summary>A crash report from an earlier run, as given to ShouldProcessErrorReport.</summary>
    public class ErrorReport
    {
    }

    /// <summary>One error the app reported through Crashes.TrackError.</summary>
    public class TrackedError
    {
        internal TrackedError(Exception exception, IReadOnlyDictionary<string, string> properties, IReadOnlyList<ErrorAttachmentLog> attachments)
        {
            Exception = exception;
            Properties = properties;
            Attachments = attachments;
        }

        public Exception Exception { get; }

        public IReadOnlyDictionary<string, string> Properties { get; }

        public IReadOnlyList<ErrorAttachmentLog> Attachments { get; }
    }

    public static class Crashes
    {
        private static readonly object Sync = new object();
        private static readonly List<TrackedError> Tracked = new List<TrackedError>();
        private static bool _enabled = true;

        public static Func<ErrorReport, bool> ShouldProcessErrorReport { get; set; }

        /// <summary>Host hook: raised with each error recorded.</summary>
        public static event Action<TrackedError> ErrorTracked;

        /// <summary>The errors recorded so far, oldest first.</summary>
        public static IReadOnlyList<TrackedError> Errors
        {
            get { lock (Sync) return Tracked.ToArray(); }
        }

        public static Task SetEnabledAsync(bool enabled)
        {
            lock (Sync)
                _enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments)
        {
            if (exception == null)
                return;
            var error = new TrackedError(
                exception,
                new Dictionary<string, string>(properties ?? new Dictionary<string, string>()),
                (ErrorAttachmentLog[])(attachments ?? Array.Empty<ErrorAttachmentLog>()).Clone());
            lock (Sync)
            {
                if (!_enabled || !AppCenter.IsStarted(typeof(Crashes)))
                    return;
                Tracked.Add(error);
            }
            ErrorTracked?.Invoke(error);
        }
    }
}
