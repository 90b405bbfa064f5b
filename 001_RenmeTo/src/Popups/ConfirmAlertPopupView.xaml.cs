/*
 * Popup page whose background tap closes it through BaseViewModel.ClosePopup, but only if the
 * constructor enabled that.
 */
using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeTo.ViewModels.BaseViewModels;

namespace RenmeTo.Popups
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmAlertPopupView : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Defaults to false, so background taps are ignored unless the constructor is passed true.
        /// </summary>
        private bool IsClosePopupOnBackgroundClick = false;

        public ConfirmAlertPopupView(bool IsClosePopupOnBackgroundClick = false)
        {
            InitializeComponent();
            this.IsClosePopupOnBackgroundClick = IsClosePopupOnBackgroundClick;
        }

        /// <summary>
        /// Has the event-handler signature, hence async void; when the flag is false, the tap does
        /// nothing.
        /// </summary>
        async void BackgroundClickCommand(object sender, EventArgs e)
        {
            if (IsClosePopupOnBackgroundClick)
                await BaseViewModel.ClosePopup(false);
        }
    }
}
