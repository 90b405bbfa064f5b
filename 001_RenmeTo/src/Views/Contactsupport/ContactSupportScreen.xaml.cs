/*
 * Code-behind for a page whose XAML is compiled at build time.
 */
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Contactsupport
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactSupportScreen : ContactSupportScreenXaml
    {
        public ContactSupportScreen()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
