/*
 * Drives the app through scripted phone sessions to check the agent's side: the dashboard tiles,
 * the My Tours tabs, adding and editing a tour, and the check-in set-up. Each test starts from
 * PhoneFixture.NewPhone, signs in with the script that SignIn returns, and passes text commands
 * (tap N, type N text, pick N value, back, show) to Run, which returns a transcript. Assertions
 * search that transcript for "== Screen" headers and element lines. Element numbers are read from
 * one transcript with Number and then used in the next script. Some tests add tours straight into
 * the server's Store under a lock before any script runs.
 */
using System;
using System.Linq;
using RenmeTo.Popup;
using RenmeToServer;
using Xamarin.Forms;
using Xunit;

namespace RenmeTo.Tests
{
    /// <summary>
    /// The agent's dashboard, listings, new and edited tours and check-in, signed in
    /// through the app.
    /// </summary>
    public class AgentToursTests
    {
        [Fact]
        public void DashboardTutorialClosesAndEachTileOpensItsScreen()
        {
            PhoneFixture.NewPhone();
            PhoneFixture.Subscribe("a@mail.example");
            var dashboard = PhoneFixture.Run(PhoneFixture.SignIn("a@mail.example", "YOUR_PASSWORD"));
            int Tile(string text) => PhoneFixture.Number(dashboard, "", "tap \"" + text + "\"");
            // The scheduled tours tile shows the appointment badge, whose text is the tile's first.
            var scheduled = dashboard.Contains("tap \"SCHEDULED\\nTOURS\"") ? Tile("SCHEDULED\\nTOURS") : PhoneFixture.Number(dashboard, "", "label \"SCHEDULED\\nTOURS\"") - 1;
            // The first tap closes the tutorial. Each tile is then opened and left with back, so
            // every tile is tapped from the dashboard.
            var screens = PhoneFixture.Run($"tap {Tile("agent_dashboard_tutorial")}\ntap {Tile("MY\\nTOURS")}\nback\ntap {Tile("NEW\\nTOURS")}\nback\n" +
                $"tap {Tile("MY\\nLEADS")}\nback\ntap {scheduled}\nback\ntap {Tile("MY\\nPROFILE")}\nback\ntap {Tile("REFER A FRIEND AND GET 1 YEAR FREE")}\nback");

            // The text from the first "> tap " up to the next one, found by searching from index
            // 2, is the screen shown after the tutorial was closed. That screen must no longer
            // contain the tutorial.
            var afterTutorial = screens.Substring(screens.IndexOf("> tap "));
            Assert.DoesNotContain("agent_dashboard_tutorial", afterTutorial.Substring(0, afterTutorial.IndexOf("> tap ", 2)));
            foreach (var screen in new[] { "MyToursScreen", "AddToursScreen", "MyLeadsScreen", "AppointmentsScreen", "SignUpFormScreen", "ReferFriendScreen" })
                Assert.Contains("== " + screen, screens);
        }

        [Fact]
        public void MyToursListsEachTabPlaysSharesCopiesAndDeletes()
        {
            var store = PhoneFixture.Server.Store;
            lock (store) store.Tours.Add(new Tour { TourId = Guid.NewGuid().ToString(), UserID = "1001", Address = "9 Test Lane, New York, NY 10007", ShortAddress = "9, Test Lane", StatusTypeID = store.StatusType.First(s => s.Name == "Sold").ID, PropertyTypeID = store.PropertyType[0].ID, CreatedDate = DateTime.UtcNow });
            PhoneFixture.NewPhone();
            PhoneFixture.Subscribe("a@mail.example");
            // Taps 4 to 7 open My Tours and then step through its tabs, so every seeded address
            // should appear somewhere in the transcript.
            var screens = PhoneFixture.Run(PhoneFixture.SignIn("a@mail.example", "YOUR_PASSWORD") + "tap 4\ntap 5\ntap 6\ntap 7");
            Assert.Contains("45 WARREN STREET", screens);
            Assert.Contains("20 THOMAS STREET", screens);
            Assert.Contains("8 SPRUCE STREET", screens);
            Assert.Contains("9 TEST LANE", screens);
            int delete = PhoneFixture.Number(screens, "9 TEST LANE", "tap \"delete\"");

            // There is no NewPhone or SignIn before this run, so it relies on the phone the
            // previous run left. The tour is deleted from the Sold tab, another tab is opened, and
            // "show" prints the screen again.
            screens = PhoneFixture.Run($"tap 4\ntap 7\ntap {delete}\ntap 5\nshow\ntap 4");
            var soldAfterDelete = screens.Substring(screens.IndexOf("> show"));
            // Only the part between "> show" and the next "> tap 4" is searched, so the other Sold
            // tour has to still be listed there.
            Assert.Contains("8 SPRUCE STREET", soldAfterDelete.Substring(0, soldAfterDelete.IndexOf("> tap 4")));
            Assert.DoesNotContain("9 TEST LANE", soldAfterDelete);
            int share = PhoneFixture.Number(screens, "12 PARK PLACE", "tap \"sharing\""), copy = PhoneFixture.Number(screens, "12 PARK PLACE", "tap \"URL : \""),
                play = PhoneFixture.Number(screens, "12 PARK PLACE", "tap \"seed-tour-1.png\"");

            // RunWithPhone also returns the phone's own log, where the share sheet and clipboard
            // calls are recorded.
            var (played, phone) = PhoneFixture.RunWithPhone($"tap 4\ntap {share}\ntap {copy}\ntap 3\ntap {play}");
            Assert.Contains("> share \"RENMETO - SEE THE TOUR NOW\" \"https://vimeo.com/300001\"", phone);
            Assert.Contains("> clipboard \"https://vimeo.com/300001\"", phone);
            Assert.Contains("== PreviewVideoScreen", PhoneFixture.LastScreen(played));
            // The newest page on the navigation stack is the preview. Its binding context gives
            // the video URL, which the transcript does not print.
            var preview = (PreviewVideoPopupViewModel)Application.Current.MainPage.Navigation.NavigationStack.Last().BindingContext;
            Assert.EndsWith("uploads/seed-video-1.mp4", preview.VideoUrl);
        }

        [Fact]
        public void NewTourWithSellerPropertyAndPriceShowsInMyTours()
        {
            WithAgent(agent =>
            {
                var screens = PhoneFixture.Run(PhoneFixture.SignIn(agent)
                    + "tap 5\ntype 6 Sam Seller\ntap 7\ntype 9 sam.seller@mail.example\ntap 10\npick 6 Condo\npick 9 Branded\n"
                    + "type 16 30 Hudson Street, Jersey City, NJ 07302, USA\ntype 20 NJ\ntype 22 07302\ntype 26 2\ntype 28 1\ntype 30 720000\ntap 31");
                Assert.Contains("== AddTourMediaScreen \"ADD TOUR MEDIA\"", PhoneFixture.LastScreen(screens));

                screens = PhoneFixture.Run("tap 4");
                // My Tours writes the address in capitals and the price with a dollar sign and
                // thousands separators, followed by the status picked.
                Assert.Contains("row \"30 HUDSON STREET, JERSEY CITY, NJ 07302, USA | BEDROOM : 2 | BATH : 1 | PRICE : $720,000 | BRANDED\"", PhoneFixture.LastScreen(screens));
            });
        }

        [Fact]
        public void EditedTourShowsItsNewPriceInMyTours()
        {
            WithAgent(agent =>
            {
                var store = PhoneFixture.Server.Store;
                // The tour is seeded with 3 bedrooms, 2 baths and a price of 500000. The edit then
                // changes only the bedrooms and the price.
                lock (store) store.Tours.Add(new Tour { TourId = Guid.NewGuid().ToString(), UserID = agent.UserID, Address = "12 Park Place, New York, NY 10007", ShortAddress = "12, Park Place", StatusTypeID = store.StatusType.First(s => s.Name == "Branded").ID, Status = "Branded", PropertyTypeID = store.PropertyType[0].ID, Bed = 3, Bath = 2, Price = 500000, Latitude = 40.7133, Longitude = -74.0087, CreatedDate = DateTime.UtcNow });

                var screens = PhoneFixture.Run(PhoneFixture.SignIn(agent) + "tap 4\ntap 11\ntap 10\ntype 26 5\ntype 30 450000\ntap 31\nback\nback\nback");
                // The edit form is pre-filled from the seeded address: its house-number entry
                // shows "12".
                Assert.Contains("entry \"Enter house or office no..\" = \"12\"", screens);
                Assert.Contains("tap \"DELETE TOUR\"", screens);
                Assert.Contains("> tap 31\n== AddTourMediaScreen \"EDIT TOURS\"", screens);
                // The bath count stays at its seeded 2, which shows that fields left untouched
                // keep their values.
                Assert.Contains("BEDROOM : 5 | BATH : 2 | PRICE : $450,000", PhoneFixture.LastScreen(screens));
            });
        }

        [Fact]
        public void CompanyAddressScheduledAndAllDayCheckInsSaveAndReadBack()
        {
            WithAgent(agent =>
            {
                var screens = PhoneFixture.Run(PhoneFixture.SignIn(agent) + "tap 9\ntap 6\ntap 12");
                Assert.Contains("label \"COMPANY ADDRESS UPDATED\"", PhoneFixture.LastScreen(screens));

                // This saves a schedule check-in that runs from 09:00 to 17:30 on the days tapped
                // before the times are picked.
                screens = PhoneFixture.Run("tap 9\ntap 5\ntap 14\ntap 15\npick 21 09:00\npick 23 17:30\ntap 24");
                Assert.Contains("tap \"CHECK\\nOUT\"", screens);
                Assert.Contains("tap \"350 Fifth Avenue, New York, NY 10118, USA\"", screens);
                Assert.Contains("label \"REAL TIME LOCATION CHECK-IN SAVED\"", PhoneFixture.LastScreen(screens));

                screens = PhoneFixture.Run("tap 9\npick 7 ALL DAY\ntap 13");
                // Before switching to ALL DAY, the screen still lists the saved schedule with its
                // times in 12-hour form.
                Assert.Contains("row \"DAYS :   | Mon | Tue | 09:00 AM | - | 05:30 PM\"", screens);
                Assert.Contains("label \"REAL TIME LOCATION CHECK-IN SAVED\"", PhoneFixture.LastScreen(screens));

                screens = PhoneFixture.Run("tap 9");
                // When the screen is read back after the all-day save, no DAYS row is left. On the
                // server, saving a check-in that is not scheduled removes all of the user's
                // schedules.
                Assert.Contains("picker \"CHECK IN\" = \"ALL DAY\"", PhoneFixture.LastScreen(screens));
                Assert.DoesNotContain("row \"DAYS", PhoneFixture.LastScreen(screens));
            });
        }

        /// <summary>A member agent of the test's own, with a company and a check-in address (not in use), on a fresh phone.</summary>
        static void WithAgent(Action<User> test)
        {
            // User type 1 is an agent, going by Users.TypeName.
            var agent = PhoneFixture.NewUser(1, "Test Agent", member: true);
            agent.Mobile = "2125550999"; agent.Address = "1 Centre Street, New York, NY 10007"; agent.Latitude = 40.713; agent.Longitude = -74.0042;
            // The coordinates are strings, as Addr stores them.
            agent.CompanyAddress = new Addr { Address = "350 Fifth Avenue, New York, NY 10118, USA", State = "NY", Zip = "10118", Latitude = "40.7484", Longitude = "-73.9857" };
            agent.CheckInAddress = new Addr { Address = "1 Centre Street", State = "NY", Zip = "10007", Latitude = "40.713", Longitude = "-74.0042" };
            PhoneFixture.NewPhone();
            test(agent);
        }
    }
}
