/*
 * Code-behind for a popup page whose layout is declared in XAML, compiled at build time.
 */
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallorTextTourAgentPopupView : PopupPage
    {
        public CallorTextTourAgentPopupView()
        {
            // Builds the controls declared in XAML; fields named there stay null until this runs.
            InitializeComponent();
        }
    }
}
