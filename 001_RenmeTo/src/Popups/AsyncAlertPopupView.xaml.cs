/*
 * Popup page that handles a background tap by closing the popup when background-close was
 * requested at construction, or else by running the bound confirm view model's left-button
 * command, closing instead when that command is null.
 */
using System;

using Xamarin.Forms;

using Rg.Plugins.Popup.Pages;

using RenmeTo.ViewModels.Popup;

namespace RenmeTo.Popups
{
    public partial class AsyncAlertPopupView : PopupPage
    {
        private bool IsClosePopupOnBackgroundClick;

        public AsyncAlertPopupView(bool IsClosePopupOnBackgroundClick = false)
        {
            InitializeComponent();
            this.IsClosePopupOnBackgroundClick = IsClosePopupOnBackgroundClick;
        }

        private async void BackgroundClickCommand(object sender, EventArgs e)
        {
            if (IsClosePopupOnBackgroundClick)
                await ViewModels.BaseViewModels.BaseViewModel.ClosePopup(false);
            else
            {
                // The cast requires the binding context to be a ConfirmPopupViewModel; any other
                // type throws InvalidCastException, and a null context makes the next line throw.
                var Confirm = (ConfirmPopupViewModel)this.BindingContext;
                if (Confirm.LeftButtonCommand != null)
                    Confirm.LeftButtonCommand.Execute(this);
                else
                    await ViewModels.BaseViewModels.BaseViewModel.ClosePopup(false);
            }
        }
    }
}
