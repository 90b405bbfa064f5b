using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.SignUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpFormScreen : SignUpFormScreenXaml
    {

        //****************************************************************************
        #region Constructor

        public SignUpFormScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Exactly one footer bar shows; any user type other than agent gets the lender bar.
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

            // Opened with the EDIT PROFILE title, the form edits the signed-in agent or lender:
            // SAVE replaces the confirm password, the terms checkbox and SIGN UP.
            bool isEditProfile = ViewModel?.ScreenTitle == Keys.titleEditProfile;
            ConfirmPasswordView.IsVisible = !isEditProfile;
            SignUpView.IsVisible = !isEditProfile;
            btnSave.IsVisible = isEditProfile;
        }

        #endregion

    }
}
