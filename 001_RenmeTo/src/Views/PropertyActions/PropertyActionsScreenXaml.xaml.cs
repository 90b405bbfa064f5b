/*
 * Declares a page whose base class takes the property actions view model as its type argument,
 * adding no behavior itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RenmeTo.ViewModels.PropertyActions;
using RenmeTo.Views.BaseViews;
using Rg.Plugins.Popup.Services;

namespace RenmeTo.Views.PropertyActions
{
    public class PropertyActionsScreenXaml : BaseContentPage<PropertyActionsViewModel>
    {
        /// <summary>
        /// The empty body leaves all construction to the base page's parameterless constructor,
        /// which runs implicitly.
        /// </summary>
        public PropertyActionsScreenXaml()
        {
        }
    }
}
