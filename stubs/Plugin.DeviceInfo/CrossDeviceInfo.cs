// Stand-in for Plugin.DeviceInfo, written for this machine (the package is not served here).
// CrossDeviceInfo.Current.Platform says which phone platform the app runs on: Android, as the
// host stands in for the Android head; the host may set it (e.g. to iOS to take the iOS paths).
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static DeviceInfoImplementation Current { get; } = new DeviceInfoImplementation();
    }

    public class DeviceInfoImplementation
    {
        /// <summary>Host-settable; Android by default.</summary>
        public Platform Platform { get; set; } = Platform.Android;
    }
}

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform
    {
        Android,
        iOS
    }
}
