/*
 * Holds the text and button commands for a two-button confirmation popup and turns each button
 * press into a bool on the ConfirmResult event. The left button reports true and the right button
 * reports false. The constructor with arguments upper-cases all four strings.
 */
using System;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Popup
{
    public class ConfirmPopupViewModel : BaseViewModel
    {
        /// <summary>
        /// A handler must be attached before either button is pressed, since the event is invoked
        /// without a null check.
        /// </summary>
        public EventHandler<bool> ConfirmResult;

        public string Title { get; set; }

        public string Message { get; set; }

        public string LeftButtonName { get; set; }

        public string RightButtonName { get; set; }

        public ConfirmPopupViewModel() { }

        public ConfirmPopupViewModel(string title, string message, string leftButtonName, string rightButtonName)
        {
            Title = title.ToUpper();
            Message = message.ToUpper();
            LeftButtonName = leftButtonName.ToUpper();
            RightButtonName = rightButtonName.ToUpper();
        }

        /// <summary>
        /// Each read builds a new Command that wraps the click handler.
        /// </summary>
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
    }
}
