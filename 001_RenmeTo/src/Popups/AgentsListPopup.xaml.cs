/*
 * A popup page whose whole layout is defined in XAML compiled at build time; the code adds no
 * behavior.
 */
using CarouselView.FormsPlugin.Abstractions;
using Rg.Plugins.Popup.Pages;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgentsListPopup : PopupPage
    {
        #region Constructors
        public AgentsListPopup()
        {
            // Builds the XAML-declared controls; without this call the popup shows empty.
            InitializeComponent();
        }
        #endregion
    }
}
