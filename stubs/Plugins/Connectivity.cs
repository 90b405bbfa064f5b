// Stand-in for the Plugin.Connectivity library (Xam.Plugin.Connectivity, not served by any registry here): only the members this app calls.
using System;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
    }

    // The phone is always online, so ConnectivityChanged is never raised.
    public class ConnectivityImplementation
    {
#pragma warning disable CS0067
        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
#pragma warning restore CS0067

        public bool IsConnected => true;
    }
}

namespace Plugin.Connectivity.Abstractions
{
    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}
