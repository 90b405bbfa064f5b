using Rg.Plugins.Popup.Services;
using RenmeTo.Controls;
using RenmeTo.Services;
using RenmeTo.ViewModels;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;
using XLabs.Forms.Controls;
using RenmeTo.Helpers;
using RenmeTo.Helpers.FlyoutPages;
using RenmeTo.ViewModels.Privacy;
using RenmeTo.Helpers.Controls;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Contactsupport
{
    /// <summary>
    /// Takes PrivacyViewModel as its view model through BaseContentPage, and the empty constructor
    /// adds nothing to what the base sets up.
    /// </summary>
    public class ContactSupportScreenXaml : BaseContentPage<PrivacyViewModel>
    {
        public ContactSupportScreenXaml()
        {

        }
    }
}
