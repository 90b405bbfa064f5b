/*
 * Code-behind for the public sign-up screen: it builds the XAML layout, links the entry fields
 * into a NextView chain, and clears the app-wide footer navigation flag each time it appears.
 */
using RenmeTo.ViewModels.PublicSignUp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.PublicSignUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PublicSignUpScreen : PublicSignUpScreenXaml
    {
        #region Constructor

        public PublicSignUpScreen()
        {
            InitializeComponent();

            // The chain runs full name, mobile, email, password; password is last and gets no
            // NextView here.
            txtFullName.NextView = txtMobile;
            txtMobile.NextView = txtEmail;
            txtEmail.NextView = txtPassword;
        }
        #endregion

		#region Methods

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Set on every appearance, and nothing here sets it back to true.
			App.IsFooterNavigationbarActive = false;
		}
		#endregion
	}
}
