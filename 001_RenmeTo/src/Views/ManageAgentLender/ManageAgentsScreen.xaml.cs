/*
 * Code-behind for an agent-management screen that reloads its list view from the bound view
 * model's collection whenever the shared static event is raised. Each time the page appears, it
 * switches tabs, headers and footer flags according to App.UserType.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Users;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.ManageAgentLender
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageAgentsScreen : ManageAgentsScreenXaml
    {
        /// <summary>
        /// Static, so raising it runs the handler added by every constructed screen, not only the
        /// visible one.
        /// </summary>
        public static EventHandler ManageAgentsListViewChangedEvent;

        public ObservableCollection<UserModel> TempManageAgentsList { get; set; }

        public ManageAgentsScreen()
        {
            InitializeComponent();
            txtName.NextView = txtEmail;
            ManageAgentsListViewChangedEvent += (s, e) =>
            {
                try
                {
                    var manageAgentLenderViewModel = ((RenmeTo.ViewModels.ManageAgentLender.ManageAgentLenderViewModel)BindingContext);

                    TempManageAgentsList = manageAgentLenderViewModel.ManageAgentLenderList;

                    // Clearing first makes the list view rebind even when the view model returns
                    // the same collection instance it already shows.
                    ManageAgentsListView.ItemsSource = null;
                    ManageAgentsListView.ItemsSource = TempManageAgentsList;
                }
                catch (Exception)
                {
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GC.Collect();

            // Lender users get the lender tab, header and footer flag, and every other user type
            // gets the agent set.
            if (App.UserType == Keys.userTypeLender)
            {
                Tab.IsVisible = false;
                LenderTab.IsVisible = true;
                AgentHeader.IsVisible = false;
                LenderHeader.IsVisible = true;
                App.IsLenderFooterNavigationbarActive = true;
            }
            else
            {
                Tab.IsVisible = true;
                LenderTab.IsVisible = false;
                AgentHeader.IsVisible = true;
                LenderHeader.IsVisible = false;
                App.IsFooterNavigationbarActive = true;
            }

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            GC.Collect();
        }
    }
}
