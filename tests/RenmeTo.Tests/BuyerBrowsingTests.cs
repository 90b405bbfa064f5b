/*
 * Drives the app headlessly through PhoneFixture with scripted lines such as "tap N", "type N
 * text" and "pick N item", then checks the printed screens and, through RunWithPhone, the calls,
 * texts and shares the phone printed. Each test calls NewPhone first, so later Run calls in the
 * same test start the app again on the same saved data and keep the sign-in done by the first run.
 * After cuts the output down to one screen, and PhoneFixture.Number looks up element numbers on a
 * printed screen instead of fixing them in the commands.
 */
using System;
using System.Globalization;
using System.Linq;
using RenmeTo.ViewModels.VirtualTours;
using Xamarin.Forms;
using Xunit;

namespace RenmeTo.Tests
{
    /// <summary>
    /// A guest or a seeded buyer browses the tours near the phone, contacts
    /// agents, watches tours, keeps favourites and manages agents and lenders.
    /// </summary>
    public class BuyerBrowsingTests
    {
        [Fact]
        public void ToursNearMeFollowTheRefineAndTheMapsBox()
        {
            PhoneFixture.NewPhone();
            // One run opens the nearby tours, refines them by the typed bounds and the Condo pick,
            // applies with tap 14, then types into element 8 of the map screen; each checked
            // screen is cut out of the same output with After.
            var screens = PhoneFixture.Run("tap 2\ntap 7\ntype 9 100000\ntype 11 1000000\npick 13 Condo\ntap 14\ntype 8 1");

            Assert.Contains("100 Atlantic Avenue", After(screens, "tap 2"));
            var refined = After(screens, "tap 14");
            Assert.Contains("45 Warren Street", refined);
            Assert.DoesNotContain("12 Park Place", refined);
            var zoomed = After(screens, "type 8 1");
            Assert.Contains("12 Park Place", zoomed);
            Assert.DoesNotContain("100 Atlantic Avenue", zoomed);

            // On a phone that writes numbers with a decimal comma the pins still stand at the tours.
            var culture = CultureInfo.CurrentCulture;
            // Both the default and the current culture are set, so work the app starts on other
            // threads also parses with decimal commas; the finally puts them back so later tests
            // run in the original culture.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try { PhoneFixture.Run("tap 2"); }
            finally { CultureInfo.DefaultThreadCurrentCulture = null; CultureInfo.CurrentCulture = culture; }
            // The view model is read from the top page the last run left behind; under de-DE a
            // coordinate text such as 40.69 parsed with the current culture would become 4069, so
            // the 40 to 41 range catches any pin placed that way.
            var tours = (VirtualToursViewModel)Application.Current.MainPage.Navigation.NavigationStack.Last().BindingContext;
            Assert.All(tours.CustomPinsList, pin => Assert.InRange(pin.Pin.Position.Latitude, 40, 41));
        }

        [Fact]
        public void APinOpensTheCallOrTextPopupThatCallsAndTextsTheAgent()
        {
            PhoneFixture.NewPhone();
            // A first run prints the map so Number can find the pin's element: the first element
            // after the line containing "map " whose text names the tour.
            var pin = PhoneFixture.Number(After(PhoneFixture.Run("tap 2"), "tap 2"), "map ", "100 Atlantic Avenue");
            // The pin is tapped again before the second action, so each of tap 8 and tap 9 is made
            // from a newly opened popup; the call and sms lines show which ones reached the phone.
            var (screens, phone) = PhoneFixture.RunWithPhone($"tap 2\ntap {pin}\ntap 8\ntap {pin}\ntap 9");

            Assert.Contains("== CallorTextTourAgentPopupView", screens);
            Assert.Contains("> call 2125550101", phone);
            Assert.Contains("> sms 2125550101 \"100 Atlantic Avenue, Brooklyn, NY 11201\"", phone);
        }

        [Fact]
        public void AWatchedTourLeadsToItsPropertyActions()
        {
            PhoneFixture.NewPhone();
            // Type 3 signs in through the menu; "tap 2" occurs twice, and After always takes the
            // last occurrence, so the checked screen is the one reached the second time.
            var (screens, phone) = PhoneFixture.RunWithPhone(PhoneFixture.SignIn("buyer@mail.example", "buyer123", 3) + "tap 2\ntap 5\ntap 10\ntap 2\ntap 5\ntap 8\ntap 9");

            Assert.Contains("== PropertyActionsScreen", After(screens, "tap 2"));
            Assert.Contains("> call 2125550103", phone);
            // Only the start of the shared text is checked, which is why the expected string has
            // no closing quote.
            Assert.Contains("> share \"RENMETO - SEE THE TOUR NOW\" \"150 NASSAU STREET", phone);
            Assert.Contains("== SetAnAppointmentScreen", After(screens, "tap 9"));
        }

        [Fact]
        public void AFavouritesTourPlaysFullScreenFromTheServersVideo()
        {
            PhoneFixture.NewPhone();
            var screens = PhoneFixture.Run(PhoneFixture.SignIn("buyer@mail.example", "buyer123", 3) + "tap 7\ntap 6");

            // The port is matched with \d+ because the backend binds a free port on each start,
            // and the seed video's number with \d.
            Assert.Matches("== PreviewVideoScreen \"\"\n\\[1\\] video \"http://127.0.0.1:\\d+/uploads/seed-video-\\d.mp4\" PLAY", After(screens, "tap 6"));
        }

        [Fact]
        public void FavouritesAddListSurviveARestartAndRemove()
        {
            PhoneFixture.NewPhone();
            // The list is read once and its star numbers are reused in the next run, which starts
            // the app again on the same saved sign-in.
            var list = After(PhoneFixture.Run(PhoneFixture.SignIn("buyer2@mail.example", "buyer123", 3) + "tap 2\ntap 5"), "tap 5");
            PhoneFixture.Run($"tap 2\ntap 5\ntap {PhoneFixture.Number(list, "row \"30 BEEKMAN STREET", "_star")}\ntap 3\ntap {PhoneFixture.Number(list, "row \"150 NASSAU STREET", "_star")}\ntap 3");

            var favourites = After(PhoneFixture.Run("tap 7"), "tap 7");
            Assert.Contains("30 BEEKMAN STREET", favourites);
            // One leaves through its PropertyActions, then the one left (its star is [8]) through its row's star.
            var screens = PhoneFixture.Run($"tap 7\ntap {PhoneFixture.Number(favourites, "row \"30 BEEKMAN STREET", "30 BEEKMAN STREET")}\ntap 10\ntap 3\nback\ntap 8\ntap 3");
            // "back" returns to the favourites list, which must then show one row without the tour
            // removed through its actions.
            Assert.Contains("list 1 rows", After(screens, "back"));
            Assert.DoesNotContain("30 BEEKMAN STREET", After(screens, "back"));
            var removed = PhoneFixture.LastScreen(screens);
            Assert.Contains("NO FAVORITES TOURS FOUND", removed);
        }

        [Fact]
        public void ABuyerReplacesTheAgentNearByAndManageAgentsShowsIt()
        {
            PhoneFixture.NewPhone();
            var agents = After(PhoneFixture.Run(PhoneFixture.SignIn("buyer2@mail.example", "buyer123", 3) + "tap 6\ntap 5"), "tap 5");
            Assert.Contains("3 AGENTS FOUND", agents);
            // buyer2 starts with Morgan Lee; Avery Stone replaces him, then he comes back.
            var screens = PhoneFixture.Run($"tap 6\ntap 5\ntap {PhoneFixture.Number(agents, "row \"AVERY STONE", "SELECT")}\ntap 5\ntap 5\ntap {PhoneFixture.Number(agents, "LIST", "ALREADY HAVE AN AGENT")}");
            var manage = PhoneFixture.LastScreen(screens);
            Assert.Contains("AVERY STONE", manage);
            Assert.DoesNotContain("MORGAN LEE", manage);
            Assert.DoesNotContain("lender_dashboard_tutorial", manage);
            // The starting agent is selected back before the lender and offline checks.
            PhoneFixture.Run($"tap 6\ntap 5\ntap {PhoneFixture.Number(agents, "row \"MORGAN LEE", "SELECT")}\ntap 5\ntap 5");

            Assert.Contains("2 LENDERS FOUND", After(PhoneFixture.Run("tap 6\ntap 12"), "tap 12"));

            // Switched to lenders offline, the map keeps the agents' pins; tapping one does nothing.
            var offline = PhoneFixture.Run("tap 6\n#step\ntap 12\ntap 3\ntap 8", () => App.IsNetworkRechable = false);
            Assert.DoesNotContain("! error", offline);
            // With the server down, selecting an agent leaves no progress overlay behind.
            var down = PhoneFixture.Run($"tap 6\ntap 5\n#step\ntap {PhoneFixture.Number(agents, "row \"AVERY STONE", "SELECT")}", PhoneFixture.StopBackend);
            // The last printed screen must still be the agents screen, with nothing printed over
            // it.
            Assert.StartsWith("== AgentsInYourAreaScreen", PhoneFixture.LastScreen(down));
        }

        [Fact]
        public void ABuyersManageLendersAddsListsAndDeletesLenders()
        {
            PhoneFixture.NewPhone();
            // The lender's name and mail are typed into 5 and 7 and added with tap 8; tap 11 and
            // then tap 5 delete it again.
            var screens = PhoneFixture.Run(PhoneFixture.SignIn("buyer2@mail.example", "buyer123", 3) +
                                           "tap 6\ntap 12\ntap 10\ntype 5 Riley Chen\ntype 7 lender@mail.example\ntap 8\ntap 11\ntap 5");

            Assert.Contains("NO LENDERS FOUND", After(screens, "tap 10"));
            var added = After(screens, "tap 8");
            Assert.Contains("RILEY CHEN", added);
            Assert.DoesNotContain("MORGAN LEE", added);
            Assert.Contains("NO LENDERS FOUND", After(screens, "tap 5"));
        }

        /// <summary>The screen printed after the last time the command was typed.</summary>
        static string After(string screens, string command)
        {
            // Matches the echoed command line "> command\n"; LastIndexOf picks its final
            // occurrence, and the whole output becomes the failure message when the command was
            // never echoed.
            var at = screens.LastIndexOf("> " + command + "\n", StringComparison.Ordinal);
            Assert.True(at >= 0, screens);
            // Searching from at + 1 skips the command's own "> "; the slice keeps the echoed line
            // and stops before the next one, so "> tap 2\n== A\n> tap 5\n== B" with "tap 2" gives
            // "> tap 2\n== A", and for the last command it runs to the end.
            var end = screens.IndexOf("\n> ", at + 1, StringComparison.Ordinal);
            return end < 0 ? screens.Substring(at) : screens.Substring(at, end - at);
        }
    }
}
