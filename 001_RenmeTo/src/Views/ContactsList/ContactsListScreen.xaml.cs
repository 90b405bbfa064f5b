/*
 * Code-behind for a contacts-list screen whose constructor only builds the page's XAML-declared
 * interface.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Settings;
using Rg.Plugins.Popup.Services;
using RenmeTo.Helpers;
using Newtonsoft.Json;
using Plugin.Messaging;
using RenmeTo.Views.Home;
using Plugin.Connectivity;

namespace RenmeTo.Views.ContactsList
{
    public partial class ContactsListScreen : ContactsListScreenXaml
    {

        public ContactsListScreen()
        {
            // Loads the XAML layout; anything added to this constructor later should come after
            // this call so the declared elements exist.
            InitializeComponent();
        }
    }
}
