// Stand-in for the Plugin.DeviceInfo library (Xam.Plugin.DeviceInfo, not served by any registry here): only the members this app calls.
using System;

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static DeviceInfoImplementation Current { get; } = new DeviceInfoImplementation();
    }

    public class DeviceInfoImplementation
    {
        // The phone's OS version: an Android 10 phone.
        public Version VersionNumber { get; set; } = new Version(10, 0);
    }
}
