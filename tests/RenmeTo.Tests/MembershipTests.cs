/*
 * Checks the membership gate at sign-in. A seeded user without membership sees the buy prompt and
 * ends back on the login screen, whichever answer is given. A new agent whose store purchase is
 * approved ahead of time is subscribed on the server and reaches the dashboard.
 */
using System;
using Phone;
using Xunit;

namespace RenmeTo.Tests
{
    public class MembershipTests
    {
        /// <summary>
        /// The test runs once per seeded non-member: the agent answers with tap 5 and the lender
        /// with back. NewPhone approves no purchase, so even tapping buy leaves the user signed
        /// out.
        /// </summary>
        [Theory]
        [InlineData("a@mail.example", "YOUR_PASSWORD", 1, "tap 5")]
        [InlineData("lender@mail.example", "lender123", 2, "back")]
        public void SeededMemberlessUserMeetsTheMembershipPromptAndBuyOrBackSignsOut(string email, string password, int type, string answer)
        {
            PhoneFixture.NewPhone();
            var screens = PhoneFixture.Run(PhoneFixture.SignIn(email, password, type) + answer);

            Assert.Contains("[5] tap \"BUY MEMBERSHIP\"", screens);
            Assert.StartsWith("== LoginScreen", PhoneFixture.LastScreen(screens));
            Assert.DoesNotContain("DASHBOARD", screens);
            Assert.False(PhoneFixture.Server.Store.Users.Find(u => u.Email == email).IsSubscribed);
            // Starting again after that comes up as a guest on the home screen.
            Assert.StartsWith("== HomeScreen", PhoneFixture.LastScreen(PhoneFixture.Run("")));
        }

        [Fact]
        public void PurchaseApprovedByTheStoreSubscribesTheAgentOnTheServer()
        {
            PhoneFixture.NewPhone();
            var agent = PhoneFixture.NewUser(1, "New Agent");
            var order = "GPA." + Guid.NewGuid().ToString("N");
            // Arms the phone's store to approve the next purchase under this order id, which the
            // server must then record against the agent.
            PhoneStore.ApproveNextPurchase(order);
            var screens = PhoneFixture.Run(PhoneFixture.SignIn(agent) + "tap 5");

            Assert.Contains("== VerificationReferFriendScreen \"REFER A FRIEND\"", screens);
            // The agent object is the one NewUser placed in the Store, so its flag shows the
            // server's change.
            Assert.True(agent.IsSubscribed);
            Assert.Contains(PhoneFixture.Server.Store.Subscriptions, s => s.OrderId == order && s.UserId == agent.UserID && s.ProductType == "AgentMembershipProduct");
            Assert.Contains("== AgentDashboardScreen \"AGENT DASHBOARD\"", PhoneFixture.Run(""));
        }
    }
}
