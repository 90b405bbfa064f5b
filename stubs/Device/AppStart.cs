// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// The one app-specific place: what the phone registers for the app, and which Application it starts.
using Newtonsoft.Json.Linq;
using PushNotification.Plugin;
using PushNotification.Plugin.Abstractions;
using RenmeTo.Helpers;
using Xamarin.Forms;

namespace Phone
{
    public static class AppStart
    {
        /// <summary>
        /// Called once by Program.Main after the platform is installed: registers the phone's side of
        /// the app's DependencyService interfaces and its push listener, as the app's Android project
        /// would, and creates the app.
        /// </summary>
        public static Application Create()
        {
            DependencyService.Register<IApp, PhoneApp>();
            DependencyService.Register<IInAppService, PhoneStore>();
            DependencyService.Register<IOrientation, PhoneOrientation>();
            DependencyService.Register<IFileSystem, PhoneFileSystem>();
            DependencyService.Register<IMergeVideo, RenmeTo.Droid.Helpers.IMergeVideoAndroid>();
            CrossPushNotification.Initialize<CrossPushNotificationListener>();
            CrossPushNotification.Current.Register();
            Commands.PushListener = json => CrossPushNotification.PushNotificationListener.OnMessage(JObject.Parse(json), DeviceType.Android);
            // Started by a tap on a push notification: as the app's Android activity does with the launch
            // intent's extras, the app is told it starts from a notification of that type (AutoLogin routes by it).
            if (PhoneSettings.LaunchPush != null)
            {
                RenmeTo.App.IsFromNotification = true;
                RenmeTo.App.NotificationType = (int)JObject.Parse(PhoneSettings.LaunchPush)["aps"]["type"];
            }
            return new RenmeTo.App();
        }
    }
}
