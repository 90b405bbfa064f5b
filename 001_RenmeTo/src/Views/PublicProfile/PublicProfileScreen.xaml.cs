using RenmeTo.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.PublicProfile
{
    public partial class PublicProfileScreen : PublicProfileScreenXaml
    {
        public PublicProfileScreen()
        {
            InitializeComponent();
            // Links the entries in the order full name, mobile, password; it must come after
            // InitializeComponent, which creates these named controls.
            txtFullName.NextView = txtMobile;
            txtMobile.NextView = txtPassword;            
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Set on every appearance rather than once, so this app-wide flag is set to true again
            // whenever this screen is shown.
            App.IsFooterNavigationbarActive = true;
        }
   }    
}
