/*
 * Ties BaseContentPage to PrivacyViewModel so PrivacyScreen can inherit a concrete, non-generic
 * page type.
 */
using RenmeTo.Views.BaseViews;
using RenmeTo.ViewModels.Privacy;
using Xamarin.Forms;
using RenmeTo.Helpers;
using RenmeTo.SubViews;

namespace RenmeTo.Views.Privacy
{
    public class PrivacyScreenXaml : BaseContentPage<PrivacyViewModel>
    {
        public PrivacyScreenXaml()
        {
        }
    }
}
