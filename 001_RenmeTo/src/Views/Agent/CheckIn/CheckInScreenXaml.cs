/*
 * Declares a page bound to CheckInViewModel through BaseContentPage, adding no members of its own.
 */
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.BaseViews;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace RenmeTo.Views.Agent.CheckIn
{
    public class CheckInScreenXaml : BaseContentPage<CheckInViewModel>
    {
        /// <summary>
        /// Empty body; only the implicitly called base constructor runs.
        /// </summary>
        public CheckInScreenXaml()
        {
        }
    }
}
