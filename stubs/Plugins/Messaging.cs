// Stand-in for the Plugin.Messaging library (Xam.Plugins.Messaging, not served by any registry here): only the members this app calls.
using System;

namespace Plugin.Messaging
{
    public static class CrossMessaging
    {
        public static MessagingImplementation Current { get; } = new MessagingImplementation();
    }

    public class MessagingImplementation
    {
        public SmsMessenger SmsMessenger { get; } = new SmsMessenger();
    }

    // Prints the text message the phone would open as one line on Console.Out.
    public class SmsMessenger
    {
        public bool CanSendSms => true;

        public void SendSms(string recipient, string message)
        {
            Console.Out.WriteLine("> sms " + recipient + " \"" + (message ?? string.Empty).Replace("\"", "\\\"").Replace("\n", "\\n") + "\"");
        }
    }
}
