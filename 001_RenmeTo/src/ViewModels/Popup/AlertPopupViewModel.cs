/*
 * Shows a one-button alert popup. The static Alert method builds this view model with upper-cased
 * text, sets it as the BindingContext of a new AlertPopupView and awaits ShowPopup. Each bindable
 * property stores its value and then reports the change through SetPropertyChanged, so the popup's
 * bindings can refresh.
 */
using System;
using RenmeTo.Popups;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Popup
{
    public class AlertPopupViewModel : BaseViewModel
    {
        TextAlignment _AlertTextAlignment { get; set; } = TextAlignment.Center;

        public AlertPopupViewModel()
        {
        }

        string _AlertMessage { get; set; }
        public string AlertMessage
        {
            get { return _AlertMessage; }
            set
            {
                _AlertMessage = value;
                SetPropertyChanged(nameof(AlertMessage));
            }
        }

        public TextAlignment AlertTextAlignment
        {
            get { return _AlertTextAlignment; }
            set
            {
                _AlertTextAlignment = value;
                SetPropertyChanged(nameof(AlertTextAlignment));
            }
        }

        string _AlertButtonName { get; set; }
        public string AlertButtonName
        {
            get { return _AlertButtonName; }
            set
            {
                _AlertButtonName = value;
                SetPropertyChanged(nameof(AlertButtonName));
            }
        }

        /// <summary>
        /// Fire-and-forget helper. The message and buttonName are upper-cased before display, so
        /// both must be non-null, and the text alignment defaults to centred.
        /// </summary>
        public static async void Alert(string message, string buttonName = "OK", TextAlignment textAlignment = TextAlignment.Center)
        {
            var viewModel = new AlertPopupViewModel();
            viewModel.AlertMessage = message.ToUpper();
            viewModel.AlertButtonName = buttonName.ToUpper();
            viewModel.AlertTextAlignment = textAlignment;

            var popUp = new AlertPopupView()
            {
                BindingContext = viewModel
            };

            // ShowPopup is awaited only after all three properties are set, so the view sees the
            // final values when it first binds.
            await ShowPopup(popUp, false, true);
        }
    }
}
