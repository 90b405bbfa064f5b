/*
 * Builds the compiled XAML login screen and, each time it appears, shows exactly one of three tabs
 * chosen by the app's current user type.
 */
using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginScreen : LoginScreenXaml
    {
        public LoginScreen()
        {
            InitializeComponent();
            // Needs InitializeComponent first, since that creates both named fields.
            txtEmail.NextView = txtPassword;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Checked on every appearance, so a later change to App.UserType is picked up; any
            // value other than agent or lender shows the user tab.
            if (App.UserType == Keys.userTypeAgent)
            {
                AgentTab.IsVisible = true;
                LenderTab.IsVisible = false;
                UserTab.IsVisible = false;
            }
            else if (App.UserType == Keys.userTypeLender)
            {
                AgentTab.IsVisible = false;
                LenderTab.IsVisible = true;
                UserTab.IsVisible = false;
            }
            else
            {
                AgentTab.IsVisible = false;
                LenderTab.IsVisible = false;
                UserTab.IsVisible = true;
            }

        }
    }

}
