/*
 * Each time the screen appears, it shows exactly one of its two tabs: the agent tab for the agent
 * user type, and the lender tab for any other or unset type.
 */
using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.SignUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectLenderOrAgentScreen : ConnectLenderOrAgentScreenXaml
    {

        //****************************************************************************
        #region Constructor

        public ConnectLenderOrAgentScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This is checked on every appearance rather than in the constructor, so the tab
            // follows App.UserType even if it changes after the page is built.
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
