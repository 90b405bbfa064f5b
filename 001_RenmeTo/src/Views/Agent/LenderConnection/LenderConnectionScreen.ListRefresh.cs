/*
 * Reloads the connected-lenders list view from the bound LenderConnectionViewModel's
 * ConnectedLendersList whenever the static ManageConnectedLendersListViewChangedEvent is raised.
 * Appearing sets the app flag for the agent footer navigation bar.
 */
using RenmeTo.ViewModels.Agent;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Agent.LenderConnection
{
    public partial class LenderConnectionScreen : LenderConnectionScreenXaml
    {
        public LenderConnectionScreen()
        {
            InitializeComponent();

            txtName.NextView = txtEmail;

            ManageConnectedLendersListViewChangedEvent += (s, e) =>
            {
                try
                {
                    // If BindingContext is not a LenderConnectionViewModel, the cast throws, the
                    // exception is caught, and the list stays as it was.
                    LenderConnectionViewModel viewModel = (LenderConnectionViewModel)BindingContext;
                    TempConnectedLendersList = viewModel.ConnectedLendersList;

                    // Clearing first makes the next assignment a real property change, so the list
                    // view rebinds even when the same collection instance comes back.
                    ConnectedLendersListView.ItemsSource = null;
                    ConnectedLendersListView.ItemsSource = TempConnectedLendersList;
                }
                catch (Exception ex) { }
            };
        }

        public ObservableCollection<Models.Users.UserModel> TempConnectedLendersList { get; set; }
        public static EventHandler ManageConnectedLendersListViewChangedEvent;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GC.Collect();

            App.IsAgentFooterNavigationbarActive = true;
        }
    }
}
