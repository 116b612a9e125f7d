// Stand-in for Xamarin.Essentials (Connectivity), written for this machine: the served package
// throws NotImplementedInReferenceAssembly here. The network state is what the host says it is
// (Internet at start); SetNetworkAccess switches it and raises ConnectivityChanged on a change.
using System;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        None,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        private static readonly object Sync = new object();
        private static NetworkAccess _access = NetworkAccess.Internet;

        public static NetworkAccess NetworkAccess
        {
            get { lock (Sync) return _access; }
        }

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        /// <summary>Host hook: turns the network off (None) or on (Internet).</summary>
        public static void SetNetworkAccess(NetworkAccess access)
        {
            lock (Sync)
            {
                if (_access == access)
                    return;
                _access = access;
            }
            ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(access));
        }
    }
}
