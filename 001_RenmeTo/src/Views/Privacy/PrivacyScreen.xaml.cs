/*
 * Code-behind for the privacy page; it gets its view-model binding from PrivacyScreenXaml.
 */
using RenmeTo.Views.BaseViews;
using RenmeTo.ViewModels.Privacy;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Privacy
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyScreen : PrivacyScreenXaml
    {
        public PrivacyScreen()
        {
            // Loads the compiled XAML layout into this page.
            InitializeComponent();
        }
    }
}
