/*
 * Partial code-behind for the login page that overrides the hardware back button only to return
 * the base page's result unchanged, so back keeps its default behavior.
 */
using RenmeTo.ViewModels.Login;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using RenmeTo.Views.ForgotPassword;
using RenmeTo.Models.Login;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Helpers;
using RenmeTo.Services.PlanPricing;
using RenmeTo.ViewModels.PlanPricing;
using RenmeTo.Views.PlanPricing;

namespace RenmeTo.Views.Login
{
    public partial class LoginScreen
    {
        #region CONSTRUCTORS
        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }
        #endregion
    }
}
