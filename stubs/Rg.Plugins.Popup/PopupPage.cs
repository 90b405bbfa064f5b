// Stand-in for the Rg.Plugins.Popup library (not served by any registry here): only the members this app calls.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    // A page shown above the current screen; PopupNavigation keeps the stack of open ones.
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty HasSystemPaddingProperty =
            BindableProperty.Create(nameof(HasSystemPadding), typeof(bool), typeof(PopupPage), true);

        // Whether the popup leaves room for the phone's status and navigation bars.
        public bool HasSystemPadding
        {
            get { return (bool)GetValue(HasSystemPaddingProperty); }
            set { SetValue(HasSystemPaddingProperty, value); }
        }

        // The phone's back button closes the popup unless the popup handles it.
        protected override bool OnBackButtonPressed() => false;
    }
}
