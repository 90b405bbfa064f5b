/*
 * Waits for in-app purchase data when the page appears, then auto-logs in a stored user while
 * App.IsAllowAutoLogin is set, or else opens the titled home screen.
 */
using RenmeTo.Helpers;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Home;
using RenmeTo.ViewModels.Login;
using RenmeTo.Views.BaseViews;
using RenmeTo.Views.Home;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Login
{
    public class AutoLoginScreenXaml : BaseContentPage<LoginViewModel> { }
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoLoginScreen : AutoLoginScreenXaml
    {
        public AutoLoginScreen()
        {
            InitializeComponent();
		}

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            await ViewModel.SetUpInAppPurchaseData();

            if (!string.IsNullOrEmpty(Settings.UserId))
            {
                //Auto Login
                if (App.IsAllowAutoLogin)
                {
                    // Cleared before AutoLogin runs, so a later OnAppearing on this page skips
                    // auto login unless the flag is set again.
                    App.IsAllowAutoLogin = false;
                    ViewModel.AutoLogin();
                }
            }
            else
            {
                // No stored user id, so build the home view model and set its title before
                // navigating.
                HomeViewModel vm = new HomeViewModel();
                vm.ScreenTitle = Keys.titleRenmeTo;
                await BaseViewModel.RemovePagesFromStackAndNavigate(new HomeScreen { BindingContext = vm });
            }
        }
    }
}
