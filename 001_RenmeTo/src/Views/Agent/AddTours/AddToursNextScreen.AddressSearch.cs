/*
 * On a tap, shows a location autocomplete popup and gives it focus once the awaited popup call
 * completes.
 */
using RenmeTo.CustomControls;
using RenmeTo.ViewModels.Agent;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeTo.Popups;
using RenmeTo.ViewModels.BaseViewModels;

namespace RenmeTo.Views.Agent.AddTours
{
    public partial class AddToursNextScreen : AddToursNextScreenXaml
    {
        /// <summary>
        /// Async void fits the event signature, so no caller can await this handler or catch its
        /// exceptions.
        /// </summary>
        private async void Handle_Tapped(object sender, System.EventArgs e)
        {
            var ctrl = new AutoCompleteLocationPopup();
            await BaseViewModel.ShowPopup(ctrl, false, true);
            ctrl.setFocus();
        }
    }
}
