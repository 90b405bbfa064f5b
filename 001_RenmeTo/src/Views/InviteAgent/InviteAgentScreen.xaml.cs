/*
 * Links the invite form's name, mobile and email fields in sequence, and clears the app-wide
 * footer navigation flag whenever the screen appears.
 */
using Xamarin.Forms;
using RenmeTo.CustomControls;
using RenmeTo.Helpers;

namespace RenmeTo.Views.InviteAgent
{
    public partial class InviteAgentScreen : InviteAgentScreenXaml
    {
        public InviteAgentScreen()
        {
            InitializeComponent();
            txtName.NextView = txtMobile;
            txtMobile.NextView = txtEmail;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Set on every appearance, not once in the constructor, so the flag is reapplied each
            // time this screen returns.
            App.IsFooterNavigationbarActive = false;
        }
    }
}
