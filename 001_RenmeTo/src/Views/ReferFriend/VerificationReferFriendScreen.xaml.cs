/*
 * Each time the page appears, it shows either the agent tab or the lender tab, chosen by the
 * app-wide user type.
 */
using Xamarin.Forms;

namespace RenmeTo.Views.ReferFriend
{
    public partial class VerificationReferFriendScreen : VerificationReferFriendScreenXaml
    {
        public VerificationReferFriendScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Any user type other than the agent key falls to the lender tab, and both flags are
            // reset on every appearance.
            if (App.UserType == Helpers.Keys.userTypeAgent)
            {
                AgentTab.IsVisible = true;
                LenderTab.IsVisible = false;
            }
            else
            {
                AgentTab.IsVisible = false;
                LenderTab.IsVisible = true;
            }
        }


    }
}
