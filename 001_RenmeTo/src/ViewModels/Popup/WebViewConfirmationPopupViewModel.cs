/*
 * Backs a confirmation popup that also hosts a web page. As in the plain confirm popup, the left
 * and right buttons raise ConfirmResult with true and false, while SourceUrl and Navigated let the
 * page be bound and reset. The Back command points the web view back at the subscription privacy
 * address, but only once Navigated is true.
 */
using System;
using RenmeTo.Helpers;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Popup
{
    public class WebViewConfirmationPopupViewModel : BaseViewModel
    {
        /// <summary>
        /// A handler must be attached before any button press, since Invoke is called without a
        /// null check.
        /// </summary>
        public EventHandler<bool> ConfirmResult;

        public string Title { get; set; }

        public string Message { get; set; }

        public string LeftButtonName { get; set; }

        public string RightButtonName { get; set; }

        WebViewSource _SourceUrl { get; set; }
        public WebViewSource SourceUrl
        {
            get { return _SourceUrl; }
            set
            {
                _SourceUrl = value;
                SetPropertyChanged(nameof(SourceUrl));
            }
        }

        bool _Navigated { get; set; }
        public bool Navigated
        {
            get { return _Navigated; }
            set
            {
                _Navigated = value;
                SetPropertyChanged(nameof(Navigated));
            }
        }

        public WebViewConfirmationPopupViewModel() { }

        /// <summary>
        /// All four strings are upper-cased, so none of them may be null.
        /// </summary>
        public WebViewConfirmationPopupViewModel(string title, string message, string leftButtonName, string rightButtonName)
        {
            Title = title.ToUpper();
            Message = message.ToUpper();
            LeftButtonName = leftButtonName.ToUpper();
            RightButtonName = rightButtonName.ToUpper();
        }

        public System.Windows.Input.ICommand RightButtonCommand
        {
            get
            {
                return new Command(() => RightButtonClick());
            }
        }

        public System.Windows.Input.ICommand LeftButtonCommand
        {
            get
            {
                return new Command(() => LeftButtonClick());
            }
        }

        private void RightButtonClick()
        {
            ConfirmResult.Invoke(this, false);
        }

        private void LeftButtonClick()
        {
            ConfirmResult.Invoke(this, true);
        }

        public System.Windows.Input.ICommand BackCommand
        {
            get
            {
                return new Command(() => BackClick());
            }
        }

        private void BackClick()
        {
            // Back does nothing until Navigated is set. Afterwards, assigning SourceUrl reports
            // the change through SetPropertyChanged, so bindings pick up the privacy address.
            if(!Navigated)
            {
                return;
            }

            SourceUrl = (WebViewSource)Keys.SubscriptionPrivacyURL;
        }
    }
}
