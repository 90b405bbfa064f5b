/*
 * Declares a page typed to the virtual tours view model, adding no behavior beyond its base page.
 */
using RenmeTo.Views.BaseViews;
using ViewModel = RenmeTo.ViewModels.VirtualTours.VirtualToursViewModel;

namespace RenmeTo.Views.Agent.PublicTours
{
    public class PublicToursScreenXaml : BaseContentPage<ViewModel>
    {
        /// <summary>
        /// The constructor is empty, so construction relies entirely on the base page.
        /// </summary>
        public PublicToursScreenXaml()
        {
        }
    }
}
