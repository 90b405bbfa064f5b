/*
 * Registers agents, lenders and buyers through the app's sign-up forms and checks both the printed
 * screens and the backend's Store through PhoneFixture.Server: its users, outbox mails and
 * referrals. The constant prefixes reach each sign-up from the guest home, while SignUpForm and
 * BuyerSignUp fill the forms in; NewEmail keeps each new account from clashing with a seeded one.
 * Some tests stop the backend at a "#step" line, so only the taps after it meet a server that does
 * not answer.
 */
using System;
using System.IO;
using System.Linq;
using Phone;
using Xunit;

namespace RenmeTo.Tests
{
    public class RegistrationTests
    {
        /// <summary>
        /// Agent and lender sign-ups are reached from the guest home; the Free and Paid strings add
        /// the plan choice on top.
        /// </summary>
        const string Agent = "tap 4\ntap 5\n", Lender = "tap 5\ntap 5\n";
        const string AgentFree = Agent + "tap 14\n", LenderFree = Lender + "tap 12\n", AgentPaid = Agent + "tap 11\ntap 12\n";

        /// <summary>
        /// Ten hex digits of a new GUID give each registration its own address within a backend
        /// that keeps its users for the whole test.
        /// </summary>
        static string NewEmail() => "u" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@mail.example";

        /// <summary>The sign-up form filled in and sent (the photo first when asked for).</summary>
        static string SignUpForm(string email, bool photo = false) =>
            (photo ? "tap 4\n" : "") + $"type 7 Pat Pro\ntype 9 Acme Realty\ntype 11 {email}\ntype 13 secret1\ntype 15 secret1\n" +
            "type 17 1 Main St\ntype 19 New York\ntype 21 NY\ntype 23 10001\ntype 25 5551234567\ntype 27 LIC-1\n" +
            "type 29 www.acme.example\ntap 30\ntap 31\ntap 32\n";

        static string BuyerSignUp(string email) => $"tap 1\ntap 9\ntype 6 Bo Buyer\ntype 8 5559876543\ntype 10 {email}\ntype 12 buyer1\ntap 13\n";


        /// <summary>
        /// Single throws unless exactly one user has the address, so a missing or duplicated
        /// registration fails the test.
        /// </summary>
        static RenmeToServer.User User(string email) => PhoneFixture.Server.Store.Users.Single(u => u.Email == email);

        [Fact]
        public void NewAgentRegistersWithAPhotoAfterATakenEmailIsRefused()
        {
            PhoneFixture.NewPhone();
            var media = Directory.CreateTempSubdirectory("renmeto-media-").FullName;
            // A small PNG is written into a new temporary folder, and DEVICE_MEDIA points the
            // phone's picker at it.
            File.WriteAllBytes(Path.Combine(media, "me.png"), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            Environment.SetEnvironmentVariable("DEVICE_MEDIA", media);
            var email = NewEmail();

            // The form is first sent with a seeded agent's address so the server refuses it; tap 3
            // closes the message, then the fresh address goes into 11 and the form is sent again
            // with 32.
            var screens = PhoneFixture.Run(AgentFree + SignUpForm("a@mail.example", photo: true) + $"tap 3\ntype 11 {email}\ntap 32");
            // Cleared right after the run so later tests' pickers find no media.
            Environment.SetEnvironmentVariable("DEVICE_MEDIA", null);

            Assert.Contains("THIS EMAIL IS ALREADY REGISTERED.", screens);
            Assert.StartsWith("== ReferFriendScreen \"REFER A FRIEND\"", PhoneFixture.LastScreen(screens));
            // The photo counts as uploaded only if the saved user's Image name starts with
            // "profile-".
            Assert.StartsWith("profile-", User(email).Image);
        }

        [Fact]
        public void NewLenderSavesSocialNetworksAndLinksAnAgentFoundByNameAndEmail()
        {
            PhoneFixture.NewPhone();
            var email = NewEmail();

            // After "back" the social entry is saved with tap 14, then the agent search is tried
            // with details that match nobody, and after tap 4 with a seeded agent's name and mail.
            var screens = PhoneFixture.Run(LenderFree + SignUpForm(email) + "back\ntype 7 fb.com/pat\ntap 14\n" +
                "type 6 Nobody\ntype 8 nobody@mail.example\ntap 9\ntap 4\ntype 6 Avery Stone\ntype 8 a@mail.example\ntap 9\ntap 5");

            Assert.Contains("AGENT NOT FOUND", screens);
            Assert.Contains("AGENT FOUND!", screens);
            Assert.StartsWith("== ManageAgentsScreen \"MANAGE AGENTS\"", PhoneFixture.LastScreen(screens));
            Assert.Contains("row \"AVERY STONE", PhoneFixture.LastScreen(screens));
            Assert.Equal("fb.com/pat", User(email).FacebookId);
        }

        [Fact]
        public void LenderWhoseAgentLinkGetsNoAnswerIsToldNoAgentFound()
        {
            PhoneFixture.NewPhone();

            // StopBackend runs just before tap 5, so the link request gets no answer.
            var screens = PhoneFixture.Run(LenderFree + SignUpForm(NewEmail()) + "back\ntap 14\ntype 6 Avery Stone\ntype 8 a@mail.example\ntap 9\n#step\ntap 5", PhoneFixture.StopBackend);

            Assert.Contains("NO AGENT FOUND.", PhoneFixture.LastScreen(screens));
        }

        /// <summary>
        /// Inviting the agent by mail must send exactly one invitation, and skipping with tap 13
        /// none; both cases end on the lender's manage screen.
        /// </summary>
        [Theory]
        [InlineData("type 11 friend.agent@mail.example\ntap 12\ntap 3", 1)]
        [InlineData("tap 13", 0)]
        public void LenderWhoInvitesOrSkipsTheAgentLandsOnTheLenderHome(string connectStep, int invitations)
        {
            PhoneFixture.NewPhone();

            var screens = PhoneFixture.Run(LenderFree + SignUpForm(NewEmail()) + "back\ntap 14\n" + connectStep);

            Assert.StartsWith("== ManageAgentsScreen \"MANAGE AGENTS\"", PhoneFixture.LastScreen(screens));
            // The backend starts again from its seed before each case, so the count holds only
            // that case's mails.
            Assert.Equal(invitations, PhoneFixture.Server.Store.Outbox.Count(m => m.To == "friend.agent@mail.example" && m.Text.Contains("invites you to join RenmeTo")));
        }

        [Fact]
        public void NewBuyerRegistersAndInvitesTheBuyersAgent()
        {
            PhoneFixture.NewPhone();
            var agentEmail = NewEmail();

            // The agent's details are typed on the invite screen that follows the sign-up and sent
            // with tap 11.
            var screens = PhoneFixture.Run(BuyerSignUp(NewEmail()) + $"type 6 Avery Stone\ntype 8 5551234567\ntype 10 {agentEmail}\ntap 11\ntap 3");

            Assert.Contains("== InviteAgentScreen \"INVITE AGENT\"", screens);
            Assert.StartsWith("== HomeScreen \"RENMETO\"", PhoneFixture.LastScreen(screens));
            // The mail must name the buyer as BuyerSignUp typed it.
            Assert.Contains(PhoneFixture.Server.Store.Outbox, m => m.To == agentEmail && m.Text.Contains("Bo Buyer invites you"));
        }

        [Fact]
        public void BuyerEditsTheProfileAndSeesTheChangeAfterARestart()
        {
            PhoneFixture.NewPhone();
            // After the sign-up, tap 13 and the menu reach the profile edit; the password is typed
            // again before saving with tap 13.
            PhoneFixture.Run(BuyerSignUp(NewEmail()) + "tap 13\ntap 1\ntap 5\ntype 6 Bo Edited\ntype 12 buyer1\ntap 13");

            // A second run starts the app again on the same saved data, so the edited name must
            // come from what was saved.
            var screens = PhoneFixture.Run("tap 1\ntap 5");

            Assert.StartsWith("== PublicProfileScreen \"EDIT PROFILE\"", PhoneFixture.LastScreen(screens));
            Assert.Contains("entry \"Enter full name\" = \"Bo Edited\"", screens);
        }

        [Fact]
        public void SeededAgentsProfileEditSavesAndKeepsTheAccountActive()
        {
            PhoneFixture.NewPhone();
            // The agent is made a member before signing in, so the dashboard is not held behind
            // the membership gate.
            PhoneFixture.Subscribe("a@mail.example");

            // The dashboard's tutorial, MY PROFILE, the password again, SAVE.
            var screens = PhoneFixture.Run(PhoneFixture.SignIn("a@mail.example", "YOUR_PASSWORD") + "tap 17\ntap 9\ntype 13 YOUR_PASSWORD\ntap 29");

            Assert.Contains("[28] tap \"I AM AN ACTIVE AGENT\"", screens);
            Assert.Contains("PROFILE UPDATED SUCCESSFULLY.", PhoneFixture.LastScreen(screens));
            // The save must leave IsActive at 1.
            Assert.Equal(1, User("a@mail.example").IsActive);

            // With the server down the save is told not updated.
            var failed = PhoneFixture.Run("tap 17\ntap 9\ntype 13 YOUR_PASSWORD\n#step\ntap 29", PhoneFixture.StopBackend);
            Assert.Contains("PROFILE NOT UPDATED, PLEASE TRY AGAIN.", PhoneFixture.LastScreen(failed));
        }

        [Fact]
        public void ReferredFriendVerifiesTheMailedCodeAfterBuying()
        {
            PhoneFixture.NewPhone();
            var friend = NewEmail();
            // The new agent refers the friend; the code is then read from the backend, and the
            // friend's mail must end with it.
            PhoneFixture.Run(AgentFree + SignUpForm(NewEmail()) + $"type 8 Fran Friend\ntype 10 {friend}\ntap 11");
            var code = PhoneFixture.Server.Store.Referrals.Single(r => r.FriendEmail == friend).Code;
            Assert.Contains(PhoneFixture.Server.Store.Outbox, m => m.To == friend && m.Text.EndsWith(code));

            // A new phone drops the referrer's sign-in while the backend keeps the referral for
            // the friend.
            PhoneFixture.NewPhone();
            // The next store purchase is approved with a unique order id so the paid sign-up goes
            // through.
            PhoneStore.ApproveNextPurchase("order-" + Guid.NewGuid().ToString("N"));
            // "back" closes a progress popup the purchase may leave open over the code screen.
            var screens = PhoneFixture.Run(AgentPaid + SignUpForm(friend) + $"back\ntype 6 {code}\ntap 7\ntap 3");

            Assert.Contains("== VerificationReferFriendScreen", screens);
            Assert.StartsWith("== AgentDashboardScreen \"AGENT DASHBOARD\"", PhoneFixture.LastScreen(screens));
            Assert.Equal(code, User(friend).ReferralCodeUsed);
        }
    }
}
