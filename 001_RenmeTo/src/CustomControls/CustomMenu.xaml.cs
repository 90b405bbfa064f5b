/*
 * Declares a content view whose layout comes entirely from its XAML.
 */
using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    public partial class CustomMenu : ContentView
    {
        public CustomMenu()
        {
            InitializeComponent();
        }
    }
}
