using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeTo.ViewModels;
using RenmeTo.Views.AppContactList;
using RenmeTo.Views.VirtualTour;
using Plugin.Settings;
using RenmeTo.Views.Settings;
using RenmeTo.DataModel;
using RenmeTo.Views.CreateTour;
using Rg.Plugins.Popup.Services;
using RenmeTo.Helpers;
using RenmeTo.Models;
using Newtonsoft.Json;
using Plugin.Messaging;
using Plugin.Messaging.Abstractions;
using RenmeTo.Views.Home;
using RenmeTo.Views.MyAccount;
using Plugin.Connectivity;
using RenmeTo.DBOperations;

namespace RenmeTo.Views.ContactsList
{
    public partial class ContactsListScreen : ContactsListScreenXaml
    {

        /// <summary>
        /// Sets no BindingContext, so the header, search and list bindings stay empty until one is
        /// assigned.
        /// </summary>
        public ContactsListScreen()
        {
            // Creates the XAML tree and the ContactListView and AgentTab fields, so any use of
            // them must come after this.
            InitializeComponent();
        }
    }
}
