using System;
using Phone;
using RenmeToServer;
using Xunit;

namespace RenmeTo.Tests
{
    public class MembershipTests
    {
        const string SignInAsAgent = "tap 4\ntap 6\ntype 5 {0}\ntype 7 agent123\ntap 8\n";

        /// <summary>An agent without a membership, made for one test.</summary>
        static User NewUnsubscribedAgent()
        {
            var store = PhoneFixture.Server.Store;
            var agent = new User { UserID = store.NewUserId(), UserTypeID = 1, Email = "agent." + Guid.NewGuid().ToString("N") + "@mail.example", Password = "agent123", FullName = "New Agent", CreatedDate = DateTime.UtcNow };
            store.Users.Add(agent);
            return agent;
        }

        [Fact]
        public void UnsubscribedAgentIsSentToPaymentAndSignedOutWhenTheStoreRefuses()
        {
            PhoneFixture.NewPhone();
            var agent = NewUnsubscribedAgent();
            var screens = PhoneFixture.Run(string.Format(SignInAsAgent, agent.Email) + "tap 5");

            Assert.Contains("[5] tap \"BUY MEMBERSHIP\"", screens);
            Assert.StartsWith("== LoginScreen \"LOGIN\"", PhoneFixture.LastScreen(screens));
            Assert.False(agent.IsSubscribed);
        }

        [Fact]
        public void PurchaseApprovedByTheStoreSubscribesTheAgentOnTheServer()
        {
            PhoneFixture.NewPhone();
            var agent = NewUnsubscribedAgent();
            var order = "GPA." + Guid.NewGuid().ToString("N");
            PhoneStore.ApproveNextPurchase(order);
            var screens = PhoneFixture.Run(string.Format(SignInAsAgent, agent.Email) + "tap 5");

            Assert.Contains("== VerificationReferFriendScreen \"REFER A FRIEND\"", screens);
            Assert.True(agent.IsSubscribed);
            Assert.Contains(PhoneFixture.Server.Store.Subscriptions, s => s.OrderId == order && s.UserId == agent.UserID && s.ProductType == "AgentMembershipProduct");
            Assert.Contains("== AgentDashboardScreen \"AGENT DASHBOARD\"", PhoneFixture.Run(""));
        }
    }
}
