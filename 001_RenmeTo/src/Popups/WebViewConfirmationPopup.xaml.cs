/*
 * Keeps the bound view model's Navigated flag true only while the web view's latest completed
 * navigation landed on the terms or privacy address.
 */
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using RenmeTo.Helpers;
using RenmeTo.ViewModels.Popup;
 
 
namespace RenmeTo.Popups
{
    public partial class WebViewConfirmationPopup : PopupPage
    {
        private void TermsWebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            var vm = this.BindingContext as WebViewConfirmationPopupViewModel;
            if (e.Url == Keys.TermsURL || e.Url == Keys.PrivacyURL)
            {
                // If the binding context isn't this view model, the result is dropped.
                if (vm != null) vm.Navigated = true;
            }
            else if (vm != null)
            {
                vm.Navigated = false;
            }
        }

        public WebViewConfirmationPopup()
        {
            InitializeComponent();
            // Hooked after InitializeComponent, which creates TermsWebView from the XAML.
            TermsWebView.Navigated += TermsWebView_Navigated;
        }
    }
}
