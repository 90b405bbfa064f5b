/*
 * Sizes the selected-rooms list on the add-tour media page by platform. On Android, rows get a
 * fixed height of 50, and the list's requested height is set to row height times the room count.
 * This happens when the page appears and whenever the static SelectedRoomsListChangedEvent handler
 * is invoked. On other platforms, rows size themselves.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeTo.ViewModels.Agent;
using RenmeTo.CustomControls;
using RenmeTo.SubViews;
using RenmeTo.Models.Agent;

namespace RenmeTo.Views.Agent.AddTours
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddTourMediaScreen : AddTourMediaScreenXaml
    {
        /// <summary>
        /// Being static, this holds the handler from the most recently constructed page, and it
        /// stays unset on platforms other than Android.
        /// </summary>
        public static EventHandler SelectedRoomsListChangedEvent;

        public AddTourMediaScreen()
        {
            InitializeComponent();
            InitializePageContent();

            if (Device.RuntimePlatform == "Android")
            {
                SelectedRoomsListView.RowHeight = 50;
                SelectedRoomsListView.HasUnevenRows = false;

                SelectedRoomsListChangedEvent = (s, e) => {

                    try
                    {
                        // Any exception here, such as a BindingContext of another type, is
                        // swallowed and the height is left unchanged.
                        var vm = (AddToursViewModel)this.BindingContext;

                        // Example: 4 selected rooms with a RowHeight of 50 gives a HeightRequest
                        // of 200.
                        SelectedRoomsListView.HeightRequest = SelectedRoomsListView.RowHeight * vm.SelectedRoomsList.Count;
                    }
                    catch (Exception)
                    {
                    }
                };
            }
            else
            {
                // A RowHeight of -1 together with HasUnevenRows lets each row size to its content.
                SelectedRoomsListView.RowHeight = -1;
                SelectedRoomsListView.HasUnevenRows = true;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.RuntimePlatform == "Android")
            {
                // This cast is unguarded, so the BindingContext must already be an
                // AddToursViewModel when the page appears.
                var vm = (AddToursViewModel)this.BindingContext;

                SelectedRoomsListView.HeightRequest = SelectedRoomsListView.RowHeight * vm.SelectedRoomsList.Count;
            }
        }       
    }
}
