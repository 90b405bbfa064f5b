/*
 * Handles focus on the room picker of the tour media page. If rooms are already chosen and their
 * count differs from the view model's MaxVideoLimite, the picker is focused again on the main
 * thread. If no rooms are chosen, an alert popup is shown, and its confirm handler closes it and
 * refocuses the picker. Exceptions are written to debug output.
 */
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.Popups;
using RenmeTo.SubViews;
using RenmeTo.ViewModels.Agent;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Agent.AddTours
{
    public partial class AddTourMediaScreen : AddTourMediaScreenXaml
    {
        /// <summary>
        /// Passed to RecordException so debug lines name this page.
        /// </summary>
        const string TAG = nameof(AddTourMediaScreen);

        /// <summary>
        /// Writes a caught exception to the debug output, prefixed with the page's tag.
        /// </summary>
        private void RecordException(string tag, Exception ex)
        {
            System.Diagnostics.Debug.WriteLine(tag + ": " + ex);
        }

        private async void SelectRoomPicker_Focused(object sender1, bool e1)
        {
            try
            {
                // A BindingContext of any other type makes this cast throw, which the catch logs.
                var viewModel = (AddToursViewModel)BindingContext;

                // A null list is handled like an empty one and takes the popup branch.
                if (viewModel.SelectedRoomsList != null &&
                    viewModel.SelectedRoomsList.Count > 0)
                {
                    // When the count equals MaxVideoLimite, nothing further happens.
                    if (viewModel.SelectedRoomsList.Count != viewModel.MaxVideoLimite)
                    {
                        var picker = SelectRoomPicker;
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            picker.Focus();
                        });
                    }
                }
                else
                {
                    AsyncAlertPopupView popup = new AsyncAlertPopupView();
                    ConfirmPopupViewModel viewModelAlert = new ConfirmPopupViewModel();
                    viewModelAlert.LeftButtonName = Keys.OkCapsText;
                    viewModelAlert.Message = "For optimal recording please hold the camera vertically";
                    popup.BindingContext = viewModelAlert;
                    await BaseViewModel.ShowPopup(popup, false, true);
                    // Closes the popup first, then queues focus back to the picker.
                    viewModelAlert.ConfirmResult = async (sender, e) =>
                    {
                        await BaseViewModel.ClosePopup();

                        var picker = SelectRoomPicker;

                        Device.BeginInvokeOnMainThread(()=> 
                        {
                            picker.Focus();
                        });
                    };
                    viewModelAlert = null;
                }
                viewModel = null;
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the async void handler never throws to its caller.
                RecordException(TAG, ex);
            }
        }
    }
}
