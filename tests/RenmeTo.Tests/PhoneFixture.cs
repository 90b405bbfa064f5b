using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Phone;
using Plugin.Settings;
using RenmeToServer;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: RenmeTo.Tests.NewBackendEachTest]

namespace RenmeTo.Tests
{
    /// <summary>
    /// The backend stand-in on a free loopback port, started before any test (the app's own unit
    /// tests in ClientUnitTest call it too), and the app started on the phone stand-in as
    /// `bash stubs/start` starts it.
    /// </summary>
    public static class PhoneFixture
    {
        public static RunningServer Server { get; private set; }

        [ModuleInitializer]
        internal static void StartServer()
        {
            Server = ServerHost.Start("http://127.0.0.1:0", quiet: true);
            Environment.SetEnvironmentVariable("SERVICE_URL", Server.Url);
            NewPhone();
        }

        /// <summary>A phone with nothing saved on it: no signed-in user, the app's process new.</summary>
        public static void NewPhone()
        {
            Environment.SetEnvironmentVariable("DEVICE_DATA", Path.Combine(Path.GetTempPath(), "renmeto-tests-" + Guid.NewGuid().ToString("N")));
            CrossSettings.Reset();
            App.UserType = string.Empty;
            App.SubscriptionViewModel = null;
            PhoneStore.ApproveNextPurchase(null);
        }

        /// <summary>
        /// The test's own step behind the membership gate: marks the user a member in the running
        /// backend's state, as Subscription/Subscribe does after the store approved a purchase.
        /// </summary>
        public static void Subscribe(string email)
        {
            var store = Server.Store;
            lock (store) store.Users.Single(u => u.Email == email).IsSubscribed = true;
        }

        /// <summary>A user of the test's own in the running backend (password secret1), a member only if asked.</summary>
        public static User NewUser(int type, string name, bool member = false)
        {
            var store = Server.Store;
            var user = new User
            {
                UserTypeID = type, FullName = name, State = "NY", Password = "secret1", CreatedDate = DateTime.UtcNow,
                Email = name.Replace(" ", ".").ToLowerInvariant() + "." + Guid.NewGuid().ToString("N").Substring(0, 6) + "@mail.example",
            };
            lock (store)
            {
                user.UserID = store.NewUserId();
                store.Users.Add(user);
            }
            if (member) Subscribe(user.Email);
            return user;
        }

        /// <summary>Signs in from the guest home: an agent through AGENTS (4), a lender through LENDERS (5), a buyer through the menu.</summary>
        public static string SignIn(string email, string password, int type = 1) =>
            (type == 1 ? "tap 4\ntap 6\n" : type == 2 ? "tap 5\ntap 6\n" : "tap 1\ntap 11\n") + $"type 5 {email}\ntype 7 {password}\ntap 8\n";

        public static string SignIn(User user) => SignIn(user.Email, user.Password, user.UserTypeID);

        /// <summary>Runs the commands and also returns what the phone itself printed (calls, texts, shares, mails it opens).</summary>
        public static (string screens, string phone) RunWithPhone(string commands)
        {
            var console = Console.Out;
            var phone = new StringWriter();
            Console.SetOut(phone);
            try { return (Run(commands), phone.ToString()); }
            finally { Console.SetOut(console); }
        }

        /// <summary>The backend started again from its seed before each test, so a test does not depend on what others did.</summary>
        internal static void NewBackend()
        {
            var url = Server.Url;
            Server.Dispose();
            Server = ServerHost.Start(url, quiet: true);
        }

        /// <summary>
        /// Starts the app, does the commands as typed on the phone and returns every screen it printed.
        /// </summary>
        public static string Run(string commands) => Run(new StringReader(commands));

        /// <summary>Run, doing the test's own steps in order where a line "#step" stands (the phone skips it).</summary>
        public static string Run(string commands, params Action[] steps) => Run(new Steps(commands, steps));

        /// <summary>Stops the backend, so every later call of the app fails as with the server down.</summary>
        public static void StopBackend() => Task.Run(() => Server.App.StopAsync()).Wait();

        sealed class Steps : StringReader
        {
            readonly Action[] _steps;
            int _next;

            public Steps(string commands, Action[] steps) : base(commands) => _steps = steps;

            public override string ReadLine()
            {
                var line = base.ReadLine();
                if (line == "#step") _steps[_next++]();
                return line;
            }
        }

        /// <summary>The last screen the phone printed.</summary>
        public static string LastScreen(string screens) => screens.Substring(screens.LastIndexOf("== "));

        /// <summary>On the last screen printed, the number of the first element showing text after the line showing after.</summary>
        public static int Number(string screens, string after, string text)
        {
            var line = LastScreen(screens).Split('\n').SkipWhile(l => !l.Contains(after)).Skip(1).First(l => l.Contains(text));
            return int.Parse(line.Substring(1, line.IndexOf(']') - 1));
        }

        /// <summary>
        /// Run, with each command line read only when the app is ready for it, so a line can use what
        /// the earlier ones caused (a mailed code).
        /// </summary>
        public static string Run(TextReader commands)
        {
            var platform = HeadlessPlatform.Init("Android", TargetIdiom.Phone);
            PopupNavigation.Instance.PopAllAsync(false).Wait();
            var app = AppStart.Create();
            HeadlessRenderer.Attach(app);
            app.SendStart();
            var output = new StringWriter();
            new Commands(app, platform, output).Run(commands, echo: true);
            return output.ToString();
        }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class NewBackendEachTest : Xunit.Sdk.BeforeAfterTestAttribute
    {
        public override void Before(System.Reflection.MethodInfo methodUnderTest) => PhoneFixture.NewBackend();
    }
}
