/*
 * Sets up a referral form page: the constructor hides the subscribe panel for subscribed users and
 * chains the entry fields, and each appearance picks the agent or lender tab.
 */
using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.ReferFriend
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferFriendScreen : ReferFriendScreenXaml
    {
        public ReferFriendScreen()
        {
            InitializeComponent();


            if (Settings.IsSubscribedUser)
            {
                SubscribeView.IsVisible = false;
            }
            else
            {
                SubscribeView.IsVisible = true;
            }


            // Chains referrer, friend name and friend email fields in that order.
            txtReferBy.NextView = txtFriendName;
            txtFriendName.NextView = txtFriendEmail;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Checked on every appearance, not once at construction; any user type other than
            // agent gets the lender tab.
            if (App.UserType == Keys.userTypeAgent)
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
