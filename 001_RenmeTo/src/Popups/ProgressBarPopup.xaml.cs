/*
 * Popup page, built on the Rg.Plugins.Popup base page, whose layout comes from its compiled XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressBarPopup : PopupPage
    {
        public ProgressBarPopup()
        {
            // Builds the XAML-defined content; must run before any named elements are used.
            InitializeComponent();
        }

        public void OnBackGroundTapped(object sender, System.EventArgs e)
        {

        }
    }
}
