// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// Starts the app as the phone would, then shows its screen as text and takes the user's typed commands.
using System;
using System.Text;
using Xamarin.Forms;

namespace Phone
{
    /// <summary>The phone's settings, from environment variables with working defaults.</summary>
    public static class PhoneSettings
    {
        /// <summary>A JSON file holding the phone's address book (a list of contacts); null: an empty address book.</summary>
        public static string Contacts => Env("DEVICE_CONTACTS");
        /// <summary>The push notification (JSON) whose tap in the notification tray starts the app; null: started from its icon.</summary>
        public static string LaunchPush => Env("DEVICE_LAUNCH_PUSH");

        static string Env(string name) => string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable(name)) ? null : Environment.GetEnvironmentVariable(name).Trim();
    }

    public static class Program
    {
        public static int Main()
        {
            Console.OutputEncoding = Encoding.UTF8;
            var platform = HeadlessPlatform.Init("Android", TargetIdiom.Phone);
            Application app;
            try
            {
                app = AppStart.Create(); // <<< the app part: see AppStart.cs
            }
            catch (Exception e)
            {
                Console.WriteLine($"! error: the app did not start: {e}");
                return 1;
            }
            Console.Out.Write(new Screen().Render(app, platform.Dialogs)); // the first screen, before it shows (the splash)
            HeadlessRenderer.Attach(app); // as the phone's LoadApplication(app): shows MainPage
            platform.Loop.Post(app.SendStart); // App.OnStart, on the main loop: what it throws is shown like any error
            new Commands(app, platform, Console.Out).Run(Console.In, echo: Console.IsInputRedirected);
            return 0;
        }
    }
}
