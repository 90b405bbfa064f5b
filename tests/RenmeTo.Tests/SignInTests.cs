/*
 * Covers resuming a session, signing in, resetting a password, settings and signing out through
 * scripted runs. Some tests use several Run calls on one phone so that saved data carries over
 * between starts. The reset code exists only after an earlier command mails it. FilledLines
 * therefore fills in each command line only when the app reads it, and CodeMailedTo pulls the code
 * from the backend's outbox.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace RenmeTo.Tests
{
    /// <summary>
    /// From the app's start: resume the session, sign in, recover the password,
    /// settings and sign out, through the header's menu. The accounts these change are made here.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public void ASignedInLenderIsSignedInAgainOnTheNextStart()
        {
            PhoneFixture.NewPhone();
            // The seeded lender is subscribed first so the membership prompt does not stop the
            // sign-in; the second Run, with no commands, is the next start.
            PhoneFixture.Subscribe("lender@mail.example");
            PhoneFixture.Run(PhoneFixture.SignIn("lender@mail.example", "lender123", 2));

            Assert.StartsWith("== ManageAgentsScreen \"MANAGE AGENTS\"", PhoneFixture.Run(""));
        }

        [Fact]
        public void ABuyerSignsInFromTheGuestMenuToHomeAndTheMenuThenOffersSignOut()
        {
            PhoneFixture.NewPhone();
            var screens = PhoneFixture.Run(PhoneFixture.SignIn("buyer@mail.example", "buyer123", 3) + "tap 1");

            // The buyer's sign-in ends at tap 8 on the home screen, and opening the menu
            // afterwards offers sign out.
            Assert.Contains("> tap 8\n== HomeScreen \"RENMETO\"", screens);
            Assert.Contains("tap \"SIGN OUT\"", PhoneFixture.LastScreen(screens));
        }

        [Fact]
        public void AForgottenPasswordIsResetWithTheMailedCodeAndTheNewOneSignsIn()
        {
            // A user made for this test leaves the seeded accounts unchanged.
            var email = PhoneFixture.NewUser(3, "Sam Tester").Email;
            PhoneFixture.NewPhone();
            // The doubled braces give a literal {code}; FilledLines replaces it only when that
            // line is read, after tap 6 has asked for the mail.
            var screens = PhoneFixture.Run(new FilledLines(
                $"tap 1\ntap 11\ntap 9\ntype 5 {email}\ntap 6\ntype 6 {{code}}\ntap 7\n" +
                "type 5 newpass1\ntype 7 newpass1\ntap 8\ntap 3\ntype 7 newpass1\ntap 8",
                line => line.Replace("{code}", CodeMailedTo(email))));

            Assert.Contains("YOUR PASSWORD HAS BEEN CHANGED", screens);
            Assert.StartsWith("== HomeScreen \"RENMETO\"", PhoneFixture.LastScreen(screens));
        }

        [Fact]
        public void SavedSettingsReadBackAfterARestart()
        {
            var email = PhoneFixture.NewUser(3, "Sam Tester").Email;
            PhoneFixture.NewPhone();
            // The first run changes the settings and saves them; the next Run, without NewPhone,
            // checks the values that are read back after a restart.
            Assert.Contains("SETTINGS UPDATED", PhoneFixture.Run(PhoneFixture.SignIn(email, "secret1", 3) + "tap 1\ntap 11\ntap 10\ntap 11"));

            var settings = PhoneFixture.Run("tap 1\ntap 11");
            Assert.Contains("switch \"MAIL\" on", settings);
            Assert.Contains("switch \"SMS\" off", settings);
        }

        [Fact]
        public void SignOutEndsOnTheUsersOwnLoginWhichSignsInAgainAndTheNextStartIsAGuest()
        {
            PhoneFixture.NewPhone();
            PhoneFixture.Subscribe("a@mail.example");
            // The sign-out sequence runs twice: once after the first sign-in, and once after
            // signing in again from the login screen that sign-out leaves on.
            const string signOut = "tap 3\ntap 17\ntap 5\n";
            var screens = PhoneFixture.Run(PhoneFixture.SignIn("a@mail.example", "YOUR_PASSWORD") + "tap 17\n" + signOut +
                "type 5 a@mail.example\ntype 7 YOUR_PASSWORD\ntap 8\n" + signOut);

            // Each of the two sign-outs ends on the agent login and each of the two sign-ins
            // reaches the dashboard, so each pattern must appear exactly twice.
            Assert.Equal(2, Regex.Matches(screens, "> tap 5\n== LoginScreen \"AGENT LOGIN\"").Count);
            Assert.Equal(2, Regex.Matches(screens, "> tap 8\n== AgentDashboardScreen").Count);
            // The following start is a guest again, so the menu offers sign in.
            Assert.Contains("tap \"SIGN IN\"", PhoneFixture.Run("tap 1"));
        }


        /// <summary>
        /// Takes the last word of the newest mail sent to the address as the code, or returns null
        /// when none was sent; the Store's lock is held while reading it.
        /// </summary>
        static string CodeMailedTo(string email)
        {
            var store = PhoneFixture.Server.Store;
            lock (store)
                return store.Outbox.LastOrDefault(m => m.To == email)?.Text.Split(' ').Last();
        }

        /// <summary>The lines of the commands, each filled in when the phone reads it.</summary>
        sealed class FilledLines : TextReader
        {
            readonly StringReader lines;
            readonly Func<string, string> fill;

            /// <summary>
            /// Keeps the commands in a StringReader and the function that fills each line as it is
            /// read.
            /// </summary>
            public FilledLines(string commands, Func<string, string> fill)
            {
                lines = new StringReader(commands);
                this.fill = fill;
            }

            /// <summary>
            /// A null line means the input has ended, so it is passed on without being filled.
            /// </summary>
            public override string ReadLine()
            {
                var line = lines.ReadLine();
                return line == null ? null : fill(line);
            }
        }
    }
}
