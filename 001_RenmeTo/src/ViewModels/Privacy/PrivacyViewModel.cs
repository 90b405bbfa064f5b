using System;
using System.Windows.Input;
using RenmeTo.Helpers;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Privacy
{
    /// <summary>
    /// Serves the web text screens and the support screen:
    /// PrivacyScreen and TremsAndAgreementScreen show SourceUrl in a WebView (the privacy policy
    /// unless the opener sets SourceUrl = Keys.TermsURL);
    /// ContactSupportScreen shows the support address, and tapping it opens a mail to it.
    /// </summary>
    public class PrivacyViewModel : BaseViewModel
    {
        #region Texts
        // The support mailbox; Keys has no entry for it.
        static readonly string SupportEmail = "support@renmeto.com";
        #endregion

        #region Constructor
        public PrivacyViewModel()
        {

        }
        #endregion

        #region Properties

        WebViewSource _SourceUrl { get; set; } = Keys.PrivacyURL;
        /// <summary>
        /// The page the WebView loads; a URL string can be assigned directly.
        /// </summary>
        public WebViewSource SourceUrl
        {
            get { return _SourceUrl; }
            set
            {
                _SourceUrl = value;
                SetPropertyChanged(nameof(SourceUrl));
            }
        }

        string _Email { get; set; } = SupportEmail;
        /// <summary>
        /// The support address shown on ContactSupportScreen.
        /// </summary>
        public string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;
                SetPropertyChanged(nameof(Email));
            }
        }

        #endregion

        #region Commands

        public ICommand SendEmailClickCommand
        {
            get { return new Command(SendEmailClick); }
        }

        /// <summary>
        /// Hands a new mail to the support address to the phone's mail app.
        /// </summary>
        public void SendEmailClick()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(Email))
                    return;

                Device.OpenUri(new Uri("mailto:" + Email.Trim()));
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
