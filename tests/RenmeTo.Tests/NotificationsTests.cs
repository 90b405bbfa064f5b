/*
 * Tests notifications for a subscribed agent. The inbox is filled directly through Store.Notify
 * before the phone starts. Pushes arrive either as push commands during a run or through
 * DEVICE_LAUNCH_PUSH, which the app reads when it starts. Output is split at the echoed prompts;
 * the agent sign-in fills indexes 1 to 5, so the first command after it is index 6.
 */
using System;
using RenmeToServer;
using Xunit;

namespace RenmeTo.Tests
{
    /// <summary>The notification inbox, and push alerts while the app runs or when one starts it.</summary>
    public class NotificationsTests
    {
        static Store Store => PhoneFixture.Server.Store;


        [Fact]
        public void AgentInboxListsNotificationsWithTheBadgeAndATapOpensItsScreen()
        {
            var agent = PhoneFixture.NewUser(1, "Inbox Agent", member: true);
            // Two notifications of types 1 and 4 give the inbox two rows and a badge of 2.
            Store.Notify(agent, 1, "Kim Lane", "new appointment with Kim Lane at 12 Park Place.");
            Store.Notify(agent, 4, "Kim Lane", "Kim Lane is your new lead.");
            PhoneFixture.NewPhone();
            var screens = PhoneFixture.Run(PhoneFixture.SignIn(agent) + "tap 13\ntap 6").Split("\n> ");

            Assert.StartsWith("tap 13\n== NotificationsScreen \"NOTIFICATIONS\"", screens[6]);
            Assert.Contains("list 2 rows", screens[6]);
            Assert.Contains("row \"KIM LANE | NEW APPOINTMENT WITH KIM LANE AT 12 PARK PLACE.\"", screens[6]);
            Assert.Contains("tap \"2\"", screens[6]);
            // Tapping element 6 on the inbox lands on the leads screen.
            Assert.StartsWith("tap 6\n== MyLeadsScreen", screens[7]);
        }

        [Fact]
        public void AppointmentPushAsksThenOpensAppointmentsRefreshesThereAndRoutesAColdStart()
        {
            var agent = PhoneFixture.NewUser(1, "Push Agent", member: true);
            PhoneFixture.NewPhone();
            // The same payload is pushed twice. The first arrives away from appointments and asks
            // with a YES prompt that opens them; the second arrives on appointments, shows an OK
            // alert and stays on that screen.
            var push = "push {\"aps\":{\"alert\":\"new appointment\",\"badge\":1,\"type\":1}}\n";
            var screens = PhoneFixture.Run(PhoneFixture.SignIn(agent) + push + "answer YES\n" + push + "answer OK").Split("\n> ");

            // Signing in stores a device token on the user, starting with "device-".
            Assert.StartsWith("device-", agent.DeviceToken);
            Assert.Contains("! alert \"NEW APPOINTMENT NOTIFICATION\"", screens[6]);
            Assert.StartsWith("answer YES\n== AppointmentsScreen", screens[7]);
            Assert.Contains("! alert \"RENMETO\" \"NEW APPOINTMENT\" [OK]", screens[8]);
            Assert.StartsWith("answer OK\n== AppointmentsScreen", screens[9]);

            // Each Run here is a cold start routed by the payload's type; the finally block clears
            // the variable so later starts are not routed.
            Environment.SetEnvironmentVariable("DEVICE_LAUNCH_PUSH", "{\"aps\":{\"alert\":\"a new lead\",\"badge\":1,\"type\":4}}");
            try
            {
                Assert.Contains("== MyLeadsScreen \"MY LEADS\"", PhoneFixture.Run(""));
                // A type the start does not route (a lender's) opens the agent's own start.
                Environment.SetEnvironmentVariable("DEVICE_LAUNCH_PUSH", "{\"aps\":{\"alert\":\"an agent connected\",\"badge\":1,\"type\":6}}");
                Assert.StartsWith("== AgentDashboardScreen", PhoneFixture.LastScreen(PhoneFixture.Run("")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_LAUNCH_PUSH", null);
            }
        }
    }
}
