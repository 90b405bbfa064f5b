/*
 * Code-behind for the leads list page: raising the shared static event makes every constructed
 * page reload its list view from its bound view model's MyLeadsList.
 */
using System;
using System.Collections.ObjectModel;
using RenmeTo.Models.Users;
using RenmeTo.ViewModels.Agent;
using Xamarin.Forms;

namespace RenmeTo.Views.Agent.MyLeads
{
    public partial class MyLeadsScreen : MyLeadsScreenXaml
	{
		public static EventHandler ManageLeadsListViewChangedEvent;

        public ObservableCollection<UserModel> TempManageLeadsList { get; set; }

        public MyLeadsScreen()
        {
            InitializeComponent();          
			// Each constructor adds one handler to the static event, so one raise refreshes every
			// instance built so far.
			ManageLeadsListViewChangedEvent += (s, e) =>
			{
                try
                {
                    // A null or non-MyLeadsViewModel BindingContext throws, and the empty catch
                    // leaves the list unchanged.
                    MyLeadsViewModel model = (MyLeadsViewModel)BindingContext;
                    TempManageLeadsList = model.MyLeadsList;
                    // Clearing first makes the list view rebind even when the same collection
                    // instance is assigned again.
                    MyLeadsListView.ItemsSource = null;
                    MyLeadsListView.ItemsSource = TempManageLeadsList;
                }
                catch (Exception)
                {
                }
			};
        }
    }
}
