// Stand-in for the PushNotification.Plugin library (Xam.Plugin.PushNotification, not served by any registry here): only the members this app calls.
using System;
using Newtonsoft.Json.Linq;
using PushNotification.Plugin.Abstractions;

namespace PushNotification.Plugin
{
    public static class CrossPushNotification
    {
        public static PushNotificationImplementation Current { get; } = new PushNotificationImplementation();

        // The app's listener; the device stand-in hands it arriving messages.
        public static IPushNotificationListener PushNotificationListener { get; private set; }

        public static void Initialize<T>() where T : IPushNotificationListener, new()
        {
            PushNotificationListener = new T();
        }
    }

    public class PushNotificationImplementation
    {
        // One token for this run of the phone.
        readonly string token = "device-" + Guid.NewGuid().ToString("N");

        // Hands the phone's token to the listener.
        public void Register()
        {
            CrossPushNotification.PushNotificationListener?.OnRegistered(token, DeviceType.Android);
        }
    }
}

namespace PushNotification.Plugin.Abstractions
{
    public enum DeviceType
    {
        Android,
        iOS
    }

    public interface IPushNotificationListener
    {
        void OnMessage(JObject values, DeviceType deviceType);

        void OnRegistered(string token, DeviceType deviceType);

        void OnUnregistered(DeviceType deviceType);

        void OnError(string message, DeviceType deviceType);

        bool ShouldShowNotification();
    }
}
