/*
 * Declares a Xamarin.Forms page typed to AddToursViewModel, adding no members beyond its base.
 */
using Xamarin.Forms;
using RenmeTo.Views.BaseViews;
using RenmeTo.ViewModels.Agent;

namespace RenmeTo.Views.Agent.AddTours
{
    public class AddToursScreenXaml : BaseContentPage<AddToursViewModel>
    {
        /// <summary>
        /// The body is empty, so only the base constructor's setup runs.
        /// </summary>
        public AddToursScreenXaml()
        {
        }
    }
}
