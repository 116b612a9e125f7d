// Stand-in for Xamarin.Essentials (Launcher, Browser), written for this machine: the served
// package throws NotImplementedInReferenceAssembly here. There is no other app or browser to
// open, so each URI is handed to a static event that the host prints.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        /// <summary>Host hook: raised with each URI the app asks another app to open.</summary>
        public static event Action<Uri> Opened;

        public static Task OpenAsync(string uri)
        {
            if (string.IsNullOrWhiteSpace(uri))
                throw new ArgumentNullException(nameof(uri));
            return OpenAsync(new Uri(uri));
        }

        public static Task OpenAsync(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            Opened?.Invoke(uri);
            return Task.CompletedTask;
        }

        /// <summary>True when something (the host) took the URI.</summary>
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            var opened = Opened;
            if (opened == null)
                return Task.FromResult(false);
            opened(uri);
            return Task.FromResult(true);
        }
    }

    public static class Browser
    {
        /// <summary>Host hook: raised with each URI the app opens in the browser.</summary>
        public static event Action<Uri> Opened;

        public static Task OpenAsync(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            Opened?.Invoke(uri);
            return Task.CompletedTask;
        }
    }
}
