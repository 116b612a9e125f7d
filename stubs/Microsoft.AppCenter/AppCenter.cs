// Stand-in for Microsoft.AppCenter, written for this machine (the package is not served here).
// There is no App Center service to send to: AppCenter.Start records the secret and which
// services (Analytics, Crashes) were started; those services then record what the app reports
// (see Analytics.cs and Crashes.cs) for the host and tests to read.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public enum LogLevel
    {
        Verbose
    }

    public static class AppCenter
    {
        private static readonly object Sync = new object();
        private static readonly HashSet<Type> Started = new HashSet<Type>();
        private static string _appSecret;

        public static LogLevel LogLevel { get; set; }

        /// <summary>The secret given to Start ("ios=…;android=…;"), or null before Start.</summary>
        public static string AppSecret
        {
            get { lock (Sync) return _appSecret; }
        }

        public static void Start(string appSecret, params Type[] services)
        {
            if (string.IsNullOrEmpty(appSecret))
                throw new ArgumentNullException(nameof(appSecret));
            lock (Sync)
            {
                _appSecret = appSecret;
                foreach (var service in services ?? Array.Empty<Type>())
                    if (service != null)
                        Started.Add(service);
            }
        }

        internal static bool IsStarted(Type service)
        {
            lock (Sync)
                return Started.Contains(service);
        }
    }
}
