/*
 * Declares a page typed to AddToursViewModel through its generic base page, with an empty
 * constructor.
 */
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
namespace RenmeTo.Views.Agent.AddTours
{
    public class AddToursNextScreenXaml : BaseContentPage<AddToursViewModel>
    {
        public AddToursNextScreenXaml()
        {
        }
    }
}
