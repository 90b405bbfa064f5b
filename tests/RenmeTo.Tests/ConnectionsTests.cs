/*
 * Tests the connection screens of agents and lenders against the running backend's Store. Users
 * and connections are written straight into the Store before the phone starts. A single scripted
 * run then taps through the screens, and the asserts pick single screens out of the output by
 * position and check the Store afterwards. Screens splits the output at each echoed prompt, so
 * each entry after the first begins with the command that produced it.
 */
using System;
using System.IO;
using System.Linq;
using RenmeToServer;
using Xunit;

namespace RenmeTo.Tests
{
    /// <summary>An agent's lenders, an agent's leads and invitations, a lender's agents.</summary>
    public class ConnectionsTests
    {
        /// <summary>
        /// Reads Server on every use because NewBackend replaces the server before each test.
        /// </summary>
        static Store Store => PhoneFixture.Server.Store;


        /// <summary>The screens printed after each command, in order.</summary>
        static string[] Screens(string output) => output.Split("\n> ");

        /// <summary>
        /// Adds the connection record directly, dated daysAgo days back; for example, 5 days ago
        /// sorts as older than 1 day ago in the recent order.
        /// </summary>
        static void Connect(User a, User b, int daysAgo) =>
            Store.Connections.Add(new Connection { A = a.UserID, B = b.UserID, Created = DateTime.UtcNow.AddDays(-daysAgo) });

        [Fact]
        public void AgentLinksALenderSeesItListedAndUnlinksIt()
        {
            var agent = PhoneFixture.NewUser(1, "Link Agent", member: true);
            var lender = PhoneFixture.NewUser(2, "Link Lender");
            PhoneFixture.NewPhone();
            var screens = Screens(PhoneFixture.Run(PhoneFixture.SignIn(agent) + $"tap 3\ntap 7\ntype 5 {lender.FullName}\ntype 7 {lender.Email}\ntap 8\ntap 11\ntap 5"));

            // Counting from the end, [^3] follows tap 8, which adds the lender, and [^1] follows
            // the final tap 5, which unlinks it.
            Assert.Contains("row \"LINK LENDER, | NY\"", screens[^3]);
            Assert.StartsWith("tap 5\n== LenderConnectionScreen", screens[^1]);
            Assert.DoesNotContain("LINK LENDER", screens[^1]);
            // The unlink must also be gone from the Store, not only from the screen.
            Assert.False(Store.Connected(agent.UserID, lender.UserID));
        }

        [Fact]
        public void AgentSortsAndRemovesLeadsAndInvitesTwoContacts()
        {
            var agent = PhoneFixture.NewUser(1, "Leads Agent", member: true);
            // Amy is connected 5 days ago and Zoe 1 day ago, while the alphabet puts them the
            // other way round, so the A-Z order and the recent order differ.
            Connect(PhoneFixture.NewUser(3, "Amy Young"), agent, 5);
            Connect(PhoneFixture.NewUser(3, "Zoe Adams"), agent, 1);
            // Three device contacts go into a temp file named through DEVICE_CONTACTS for the
            // phone to read; Ann's number is written with spaces.
            var contacts = Path.GetTempFileName();
            File.WriteAllText(contacts, "[{\"FirstName\":\"Ann\",\"ContactNos\":[{\"Number\":\"212 555 7701\"}]},"
                + "{\"FirstName\":\"Ben\",\"ContactNos\":[{\"Number\":\"2125557702\"}]},{\"FirstName\":\"Cy\",\"ContactNos\":[{\"Number\":\"2125557703\"}]}]");
            Environment.SetEnvironmentVariable("DEVICE_CONTACTS", contacts);
            PhoneFixture.NewPhone();
            // MY LEADS, A-Z, RECENT, delete the first lead, ADD CONNECTIONS, tick Ann and Ben, send.
            var screens = Screens(PhoneFixture.Run(PhoneFixture.SignIn(agent) + "tap 6\ntap 5\ntap 4\ntap 8\ntap 5\ntap 9\ntap 8\ntap 11\ntap 3\ntap 5"));
            // The variable is cleared after the run so later phones do not load these contacts.
            Environment.SetEnvironmentVariable("DEVICE_CONTACTS", null);

            // The agent sign-in takes screens 1 to 5, so index 6 is the leads list just opened, 7
            // comes after A-Z, 8 after RECENT and 10 after the delete step.
            string opened = screens[6], byName = screens[7], recent = screens[8], afterDelete = screens[10];
            // When the list first opens, the newer connection, Zoe, comes before Amy.
            Assert.True(opened.IndexOf("ZOE ADAMS") < opened.IndexOf("AMY YOUNG"), opened);
            Assert.True(byName.IndexOf("AMY YOUNG") < byName.IndexOf("ZOE ADAMS"), byName);
            Assert.True(recent.IndexOf("ZOE ADAMS") < recent.IndexOf("AMY YOUNG"), recent);
            Assert.Contains("list 1 rows", afterDelete);
            Assert.DoesNotContain("ZOE ADAMS", afterDelete);
            Assert.Contains("INVITATION SENT SUCCESSFULLY.", screens[^1]);
            // Only the ticked Ann and Ben are texted, in that order, and Ann's number arrives
            // without spaces; the prefix filter ignores any other messages in the outbox.
            Assert.Equal(new[] { "2125557701", "2125557702" }, Store.Outbox.Where(m => m.To.StartsWith("21255577")).Select(m => m.To).ToArray());
        }

        [Fact]
        public void LenderHomeListsItsAgentsAddsOneAndDisconnectsIt()
        {
            var lender = PhoneFixture.NewUser(2, "Home Lender", member: true);
            Connect(PhoneFixture.NewUser(1, "Linked Agent"), lender, 3);
            var added = PhoneFixture.NewUser(1, "Added Agent");
            PhoneFixture.NewPhone();
            var screens = Screens(PhoneFixture.Run(PhoneFixture.SignIn(lender) + $"type 5 {added.FullName}\ntype 7 {added.Email}\ntap 8\ntap 13\ntap 5"));

            // The lender sign-in is 3 commands, so screens[5] is the landing agents list and
            // screens[8] follows tap 8, which adds the agent; [^1] follows the final tap 5, which
            // disconnects the added agent and leaves the linked one.
            Assert.StartsWith("tap 8\n== ManageAgentsScreen \"MANAGE AGENTS\"", screens[5]);
            Assert.Contains("row \"LINKED AGENT, | NY\"", screens[5]);
            Assert.Contains("row \"ADDED AGENT, | NY\"", screens[8]);
            Assert.DoesNotContain("ADDED AGENT", screens[^1]);
            Assert.Contains("LINKED AGENT", screens[^1]);
            Assert.False(Store.Connected(lender.UserID, added.UserID));
        }
    }
}
