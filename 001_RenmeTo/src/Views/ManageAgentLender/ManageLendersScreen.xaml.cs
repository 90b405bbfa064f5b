/*
 * Code-behind for the lenders screen: a static event lets other code make every constructed screen
 * reload its list from the bound ManageAgentLenderViewModel.
 */
using RenmeTo.Models.Users;
using RenmeTo.ViewModels.ManageAgentLender;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.ManageAgentLender
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageLendersScreen : ManageLendersScreenXaml
    {

        /// <summary>
        /// Static and shared by all instances; raising it runs the handler that each screen added
        /// in its constructor.
        /// </summary>
        public static EventHandler ManageLendersListViewChangedEvent;
        public ObservableCollection<UserModel> TempManageLendersList { get; set; }
        #region Constructor
        public ManageLendersScreen()
        {
            InitializeComponent();
            txtName.NextView = txtEmail;

            // Copies the view model's list into TempManageLendersList; any exception, such as a
            // BindingContext of another type, is ignored.
            ManageLendersListViewChangedEvent += (s, e) =>
            {
                try
                {
                    var viewModel = (ManageAgentLenderViewModel)BindingContext;
                    TempManageLendersList = viewModel.ManageAgentLenderList;
                    // Clearing first makes the ListView rebind even when the same collection
                    // instance comes back.
                    this.ManageLendersListView.ItemsSource = null;
                    this.ManageLendersListView.ItemsSource = TempManageLendersList;

                }
                catch (Exception)
                {

                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Forces a full garbage collection each time the page disappears.
            GC.Collect();
        }
        #endregion


    }
}
