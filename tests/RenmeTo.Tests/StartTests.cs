/*
 * Checks the guest start: a fresh phone opens on the home screen with its tours link and its
 * AGENTS and LENDERS elements, and tapping AGENTS leads to the agent sign-up screen.
 */
using Xunit;

namespace RenmeTo.Tests
{
    public class StartTests
    {
        [Fact]
        public void GuestStartsOnHomeAndItsAgentsLinkOpensSignUpDetail()
        {
            PhoneFixture.NewPhone();
            var screens = PhoneFixture.Run("tap 4");

            var home = screens.IndexOf("== HomeScreen \"RENMETO\"");
            Assert.True(home >= 0, screens);
            Assert.Contains("tap \"VIEW TOURS NEAR YOU\"", screens);
            Assert.Contains("[4] tap \"AGENTS\"", screens);
            Assert.Contains("[5] tap \"LENDERS\"", screens);
            // Comparing positions makes sure the sign-up screen was printed after the home screen.
            Assert.True(screens.IndexOf("== SignUpDetailScreen \"AGENT SIGN UP\"") > home, screens);
        }
    }
}
