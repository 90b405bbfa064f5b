/*
 * Walks the guest menu to the about, privacy and support pages, going back after each one.
 * RunWithPhone captures the phone's own printing separately from the screens, which is where the
 * mail the app hands off shows up.
 */
using Xunit;

namespace RenmeTo.Tests
{
    public class StaticPagesTests
    {
        [Fact]
        public void GuestMenuOpensAboutPrivacyAndContactSupportWhichHandsTheMailToThePhone()
        {
            PhoneFixture.NewPhone();
            var (screens, phone) = PhoneFixture.RunWithPhone("tap 1\ntap 13\nback\ntap 1\ntap 15\nback\ntap 1\ntap 17\ntap 6\nback");

            Assert.Contains("== AboutAgentToursScreen \"ABOUT AGENT TOURS\"", screens);
            Assert.Contains("== PrivacyScreen \"PRIVACY POLICY\"", screens);
            Assert.Contains("web \"https://renmeto.com/privacy-policy/\"", screens);
            Assert.Contains("[6] tap \"support@renmeto.com\"", screens);
            // The mail is opened by the phone rather than shown as a screen, so it is checked in
            // the second captured output.
            Assert.Contains("> open mailto:support@renmeto.com", phone);
            Assert.StartsWith("== HomeScreen \"RENMETO\"", PhoneFixture.LastScreen(screens));
        }
    }
}
