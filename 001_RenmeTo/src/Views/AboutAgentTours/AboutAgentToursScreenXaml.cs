/*
 * Fixes BaseContentPage's view-model type to AboutAgentToursViewModel, so the XAML page gets a
 * non-generic base to inherit from.
 */
using RenmeTo.Views.BaseViews;
using RenmeTo.ViewModels.AboutAgentTours;
using Xamarin.Forms;
using RenmeTo.Helpers;
using RenmeTo.SubViews;

namespace RenmeTo.Views.AboutAgentTours
{
    public class AboutAgentToursScreenXaml : BaseContentPage<AboutAgentToursViewModel>
    {
        public AboutAgentToursScreenXaml()
        {
        }
    }
}
