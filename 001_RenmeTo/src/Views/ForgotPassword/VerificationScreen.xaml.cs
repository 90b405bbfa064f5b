/*
 * Shows the password-reset verification page and, each time it appears, makes exactly one of two
 * tabs visible based on whether the app's user type matches the agent key.
 */
using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.ForgotPassword
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VerificationScreen : VerificationScreenXaml
	{
		public VerificationScreen()
		{
			InitializeComponent();
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Any user type other than the agent key falls to the else branch and shows the lender
            // tab.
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
