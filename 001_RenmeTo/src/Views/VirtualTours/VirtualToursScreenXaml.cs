/*
 * Declares a page typed on VirtualToursViewModel through BaseContentPage, adding no members or
 * constructor logic of its own.
 */
using RenmeTo.Views.BaseViews;
using RenmeTo.ViewModels.VirtualTours;
using Xamarin.Forms;

namespace RenmeTo.Views.VirtualTours
{
    public class VirtualToursScreenXaml : BaseContentPage<VirtualToursViewModel>
    {
        public VirtualToursScreenXaml()
        {
        }
    }
}
