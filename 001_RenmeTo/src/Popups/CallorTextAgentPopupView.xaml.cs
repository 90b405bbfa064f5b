/*
 * Code-behind for a compiled XAML view whose constructor just loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallorTextAgentPopupView
    {
        public CallorTextAgentPopupView()
        {
            // Creates the controls declared in the paired XAML before any are used.
            InitializeComponent();
        }
    }
}
