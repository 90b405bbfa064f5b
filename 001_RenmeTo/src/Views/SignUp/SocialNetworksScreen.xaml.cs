/*
 * Sign-up screen code-behind that links the entry fields' NextView chain once when built, and on
 * every appearance shows exactly one of two tabs based on the user type.
 */
using RenmeTo.Helpers;
using RenmeTo.ViewModels.SignUp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.SignUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialNetworksScreen : SocialNetworksScreenXaml
    {

        //****************************************************************************
        #region Constructor

        public SocialNetworksScreen()
        {
            InitializeComponent();

            // txtInsta is given no NextView, so the chain ends there.
            txtFB.NextView = txtTwitter;
            txtTwitter.NextView = txtLI;
            txtLI.NextView = txtInsta;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Any user type other than Keys.userTypeAgent shows the lender tab, and the check
            // reruns on each appearance rather than once.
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

        #endregion

    }
}
