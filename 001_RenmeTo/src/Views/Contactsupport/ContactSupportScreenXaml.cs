/*
 * Contact-support page built on the generic base page bound to PrivacyViewModel; its constructor
 * adds nothing beyond the base.
 */
using Rg.Plugins.Popup.Services;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;
using RenmeTo.Helpers;
using RenmeTo.ViewModels.Privacy;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Contactsupport
{
    public class ContactSupportScreenXaml : BaseContentPage<PrivacyViewModel>
    {
        public ContactSupportScreenXaml()
        {

        }
    }
}
