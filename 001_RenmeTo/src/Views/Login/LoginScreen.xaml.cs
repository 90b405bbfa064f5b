using RenmeTo.ViewModels.Login;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using RenmeTo.Views.ForgotPassword;
using RenmeTo.Models.Login;
using RenmeTo.Models.AgentDashboard;
using RenmeTo.Services.Appointments;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Helpers;
using RenmeTo.Models.PlanPricing;
using RenmeTo.Services.PlanPricing;
using RenmeTo.ViewModels.PlanPricing;
using RenmeTo.Views.PlanPricing;

namespace RenmeTo.Views.Login
{
    public partial class LoginScreen : ContentPage
    {
        #region CONSTRUCTORS
        public LoginScreen()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Back handling is left to the default page behaviour.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }
        #endregion
    }
}
