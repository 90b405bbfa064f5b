/*
 * Popup page whose constructor only loads its XAML layout.
 */
using Rg.Plugins.Popup.Pages;
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace RenmeTo.Popups
{
    public partial class TourAgentsListPopup : PopupPage
    {
        public TourAgentsListPopup()
        {
            // Builds the XAML-declared controls, which stay null until this runs.
            InitializeComponent();
        }
    }
}
