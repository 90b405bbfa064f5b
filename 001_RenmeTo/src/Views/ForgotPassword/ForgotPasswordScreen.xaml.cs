/*
 * Each time the page appears, it shows either the agent tab or the lender tab, chosen by the
 * app-wide user type.
 */
using RenmeTo.Helpers;
using Xamarin.Forms;

namespace RenmeTo.Views.ForgotPassword
{
    public partial class ForgotPasswordScreen : ForgotPasswordScreenXaml
    {
        public ForgotPasswordScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Any user type other than the agent key falls to the else branch and shows the lender
            // tab, so exactly one tab is visible afterward.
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
