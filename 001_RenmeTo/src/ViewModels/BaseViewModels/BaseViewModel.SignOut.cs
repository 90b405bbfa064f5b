/*
 * Sign-out, forced-logout and sign-out-or-purchase helpers on the base view model; each awaits
 * ClosePopup(false) before any follow-on navigation or flow.
 */
using RenmeTo.Helpers;
using RenmeTo.ViewModels.BaseViewModels;
using System;
using RenmeTo.ViewModels.InAppPurchase;

namespace RenmeTo.ViewModels.BaseViewModels
{
    public partial class BaseViewModel : BaseNotify
    {
        /// <summary>
        /// Being async void, callers cannot await it; user type is cleared before login opens.
        /// </summary>
        public async void BaseForceLogoutAsync()
        {
            await BaseViewModel.ClosePopup(false);

            App.UserType = string.Empty;
            this.Open_LoginScreen();
        }

        public async void BaseSignOut(bool isWithoutMsg = false)
        {
            // When true, only the menu title is cleared and the popup closed, with no further
            // sign-out call.
            if (isWithoutMsg)
            {
                App.CurrentMenuTitle = string.Empty;

                await BaseViewModel.ClosePopup(false);
            }
            else
            {
                App.CurrentMenuTitle = string.Empty;

                await BaseViewModel.ClosePopup(false);
                this.BaseSignOut();
            }
        }

        /// <summary>
        /// False skips sign-out and starts payment on a fresh PaymentViewModel.
        /// </summary>
        public async void BaseSignOutOrPurchase(bool isSignOut)
        {
            if (isSignOut)
            {
                await BaseViewModel.ClosePopup(false);
                this.BaseSignOut();
            }
            else
            {
                await BaseViewModel.ClosePopup(false);
                new PaymentViewModel().btnPayment_ClickAsync(false);
            }
        }
    }
}
