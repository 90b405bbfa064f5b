/*
 * Sets up the change-password page and, each time it appears, shows either the agent tab or the
 * lender tab depending on the current user type.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.ForgotPassword
{
	public partial class ChangePasswordScreen : ChangePasswordScreenXaml
	{
		public ChangePasswordScreen ()
		{
			InitializeComponent ();

            // Runs after InitializeComponent, which creates both password entries.
            txtPassword.NextView = txtCPassword;
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Any user type other than agent shows the lender tab.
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
