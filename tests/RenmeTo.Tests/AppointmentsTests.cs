/*
 * Drives the phone app headlessly through PhoneFixture to book, list, reschedule and cancel a
 * showing of one seeded tour, then checks the printed screen text. Each test starts a fresh phone
 * and builds one command script from the helpers in a fixed order: reach the booking form, pick
 * the date and time, then fill in the guest details. Each showing date is a set number of days
 * after today, so it is always in the future. The asserts either read the last screen or search
 * the whole output.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace RenmeTo.Tests
{
    public class AppointmentsTests
    {
        // A seeded tour of a@mail.example (Avery Stone) with no video, so its address opens PropertyActions directly.
        const string Tour = "100 ATLANTIC AVENUE, BROOKLYN, NY 11201";

        // A guest on the tour's PropertyActions: Home, VIEW TOURS, LIST, the tour's address, SCHEDULE SHOWING.
        static string ToGuestBooking()
        {
            // Runs the first two taps on their own to read the tour list, because the tour's
            // element number there is read from the printed list rather than written into the
            // script.
            var list = PhoneFixture.LastScreen(PhoneFixture.Run("tap 2\ntap 5"));
            // Captures the bracketed number on the line that taps the quoted tour address; for
            // example, a line "[12] tap \"<address>\"" yields 12.
            var m = Regex.Match(list, @"\[(\d+)\] *tap " + Regex.Escape("\"" + Tour + "\""));
            Assert.True(m.Success, list);
            // Repeats the same two taps so the returned script starts again from the guest home,
            // then taps the found number and 9.
            return $"tap 2\ntap 5\ntap {m.Groups[1].Value}\ntap 9\n";
        }

        // On SetAnAppointment: the date and time pickers open from their labels.
        static string When(DateTime day, string time) => $"tap 5\npick 7 {day:yyyy-MM-dd}\ntap 8\npick 9 {time}\n";

        /// <summary>
        /// Fills the name, the email and a fixed phone number into elements 10, 12 and 14, then
        /// submits with 15; the caller appends the next answer.
        /// </summary>
        static string Guest(string name, string email) => $"type 10 {name}\ntype 12 {email}\ntype 14 2125550123\ntap 15\n";


        /// <summary>
        /// Takes the first 8 hex digits of a new GUID so each booking uses a fresh guest address.
        /// </summary>
        static string Mail() => "appt" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@mail.example";

        /// <summary>
        /// Formats the date the way the list rows show it; for example, 5 March 2030 becomes "MAR
        /// 05, 2030". The invariant culture keeps the month abbreviation the same on any machine.
        /// </summary>
        static string Shown(DateTime day) => day.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture).ToUpper();

        [Fact]
        public void GuestBooksAFutureShowingWithoutAnAccountAndSeesItUnderUpcoming()
        {
            PhoneFixture.NewPhone();
            var day = DateTime.Now.Date.AddDays(20);
            var screens = PhoneFixture.Run(ToGuestBooking() + When(day, "10:05")
                + Guest("Gus Guest", Mail()) + "tap 3");

            // The account offer appears somewhere in the output; "tap 3" declines it, and the list
            // then shows the booking under the tour agent's name with a badge of 1.
            Assert.Contains("CREATE FREE ACCOUNT WITH THIS INFORMATION FOR FUTURE SHOWINGS?", screens);
            var list = PhoneFixture.LastScreen(screens);
            Assert.StartsWith("== AppointmentsScreen", list);
            // The time is picked as 10:05 in 24-hour form and expected back as 10:05 AM.
            Assert.Contains($"row \"AVERY STONE | {Shown(day)} | 10:05 AM | ADD : {Tour}", list);
            Assert.Contains("tap \"1\"", list);

            // Started again, the phone keeps the new user signed in and the badge shows the booking.
            var home = PhoneFixture.LastScreen(PhoneFixture.Run("show"));
            // This Run comes without NewPhone, so it reuses the saved data and shows whether the
            // guest's session and booking survived a restart.
            Assert.StartsWith("== HomeScreen", home);
            Assert.Contains("tap \"1\"", home);
        }

        [Fact]
        public void GuestWhoWantsAFreeAccountGoesToSignUpWithTheDetailsCarried()
        {
            PhoneFixture.NewPhone();
            var email = Mail();
            var screens = PhoneFixture.Run(ToGuestBooking()
                + When(DateTime.Now.Date.AddDays(21), "10:05") + Guest("Yves Yes", email) + "tap 4");

            var signUp = PhoneFixture.LastScreen(screens);
            Assert.StartsWith("== PublicSignUpScreen", signUp);
            Assert.Contains("= \"Yves Yes\"", signUp);
            Assert.Contains($"= \"{email}\"", signUp);
        }

        [Fact]
        public void AgentSeesTheBuyersShowingUnderUpcomingAndCanContactTheBuyer()
        {
            PhoneFixture.NewPhone();
            var day = DateTime.Now.Date.AddDays(22);
            // The buyer books on one phone; a second fresh phone then signs in as the tour's
            // agent, who is subscribed first so that sign-in gets past the membership prompt.
            PhoneFixture.Run(ToGuestBooking() + When(day, "11:35") + Guest("Bea Buyer", Mail()) + "tap 3");

            PhoneFixture.NewPhone();
            PhoneFixture.Subscribe("a@mail.example");
            var list = PhoneFixture.Run(PhoneFixture.SignIn("a@mail.example", "YOUR_PASSWORD") + "tap 7");
            // Matches the buyer's row and captures the element number on the line right after it,
            // which is then tapped to reach the contact popup.
            var row = Regex.Match(PhoneFixture.LastScreen(list), $"\\[\\d+\\] +row \"BEA BUYER \\| {Shown(day)} \\| 11:35 AM \\| ADD : {Regex.Escape(Tour)}\"\\n\\[(\\d+)\\]");
            Assert.True(row.Success, list);

            // Each Run starts the app again from the signed-in home, so the list is reopened with
            // tap 7 before the captured number is tapped.
            var popup = PhoneFixture.LastScreen(PhoneFixture.Run("tap 7\ntap " + row.Groups[1].Value));
            Assert.StartsWith("== CallorTextAgentPopupView", popup);
            Assert.Contains("NAME : BEA BUYER", popup);
        }

        [Fact]
        public void BuyerReschedulesAShowingThenCancelsIt()
        {
            PhoneFixture.NewPhone();
            var day = DateTime.Now.Date.AddDays(23);
            var later = day.AddDays(1);
            // After the guest booking at 09:10, the script moves the showing to the next day at
            // 16:40 and then cancels it.
            var screens = PhoneFixture.Run(ToGuestBooking() + When(day, "09:10")
                + Guest("Rae Resched", Mail()) + "tap 3\ntap 9\n" + When(later, "16:40") + "tap 9\ntap 10\ntap 5");

            // Output before the last "> tap 10" is the rescheduled list, and output from that
            // point on covers the cancel prompt and the list left after it.
            var cancel = screens.LastIndexOf("> tap 10");
            var moved = PhoneFixture.LastScreen(screens.Substring(0, cancel));
            // The time 16:40 shows as 04:40 PM, and the original date must no longer appear
            // anywhere on that screen.
            Assert.Contains($"row \"AVERY STONE | {Shown(later)} | 04:40 PM | ADD : {Tour}", moved);
            Assert.DoesNotContain(Shown(day), moved);
            Assert.Contains("YOU WANT TO CANCEL THIS APPOINTMENT.", screens.Substring(cancel));
            // Once the showing is cancelled, the list has no rows and shows a calendar element
            // instead.
            Assert.Contains("list 0 rows", PhoneFixture.LastScreen(screens));
            Assert.Contains("tap \"calendar\"", PhoneFixture.LastScreen(screens));
        }
    }
}
