/*
 * Holds the message for a progress popup. ShowAlert binds a new instance to a ProgressView and
 * awaits the inherited ShowPopup, while CloseAlert awaits ClosePopup and discards any exception.
 */
using RenmeTo.Popups;
using RenmeTo.ViewModels.BaseViewModels;
using System;

namespace RenmeTo.ViewModels.Popup
{
    public class ProgressViewModel : BaseViewModel
    {
        public string Message { get; set; }

        public ProgressViewModel(string message)
        {
            this.Message = message;
        }

        public ProgressViewModel()
        {
        }

        public static async void ShowAlert(string message)
        {
            // A null or empty message gets the default text, so ToUpper never runs on null.
            if (string.IsNullOrEmpty(message))
                message = "Loading...";

            // The popup shows the text in capitals, so "saving" appears as "SAVING".
            ProgressViewModel progressViewModel = new ProgressViewModel(message.ToUpper());
            await ShowPopup(new ProgressView { BindingContext = progressViewModel });
        }

        public static async void CloseAlert()
        {
            try
            {
                await ClosePopup();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
