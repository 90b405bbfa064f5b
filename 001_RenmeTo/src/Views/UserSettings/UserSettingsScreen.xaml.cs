/*
 * Chooses which one of three settings tabs the screen shows, once, at construction, from the
 * stored user id and the app's user type.
 */
using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.UserSettings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserSettingsScreen : UserSettingsScreenXaml
    {
        public UserSettingsScreen()
        {
            InitializeComponent ();
            // With no stored user id, every tab keeps whatever visibility the XAML gives it.
            if(!string.IsNullOrEmpty(Settings.UserId))
            {
                
                if (App.UserType == Keys.userTypeAgent)
                {
                    UserTab.IsVisible = false;
                    AgentTab.IsVisible = true;
                    LenderTab.IsVisible = false;
                }
                else if (App.UserType == Keys.userTypeLender)
                {
                    UserTab.IsVisible = false;
                    AgentTab.IsVisible = false;
                    LenderTab.IsVisible = true;
                }
                else
                {
                    // Any user type other than agent or lender, including an unset one, gets the
                    // plain user tab.
                    UserTab.IsVisible = true;
                    AgentTab.IsVisible = false;
                    LenderTab.IsVisible = false;
                }
            }
        }
    }
}
