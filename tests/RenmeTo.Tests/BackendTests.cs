using Xunit;

namespace RenmeTo.Tests
{
    public class BackendTests
    {
        [Fact]
        public void SeededAgentSignsInThroughTheBackendToTheDashboard()
        {
            PhoneFixture.NewPhone();
            var screens = PhoneFixture.Run("tap 4\ntap 6\ntype 5 a@mail.example\ntype 7 YOUR_PASSWORD\ntap 8");

            Assert.Contains("== LoginScreen \"AGENT LOGIN\"", screens);
            Assert.EndsWith("== AgentDashboardScreen \"AGENT DASHBOARD\"", FirstLineOfLastScreen(screens));
        }

        static string FirstLineOfLastScreen(string screens) => PhoneFixture.LastScreen(screens).Split('\n')[0].TrimEnd();
    }
}
