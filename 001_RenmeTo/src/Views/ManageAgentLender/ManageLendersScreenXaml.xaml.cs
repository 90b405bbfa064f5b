/*
 * A page whose base class takes ManageAgentLenderViewModel as its type argument; its constructor
 * does no setup of its own.
 */
using RenmeTo.ViewModels.ManageAgentLender;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;

namespace RenmeTo.Views.ManageAgentLender
{
    public class ManageLendersScreenXaml : BaseContentPage<ManageAgentLenderViewModel>
    {
        public ManageLendersScreenXaml ()
        {
        }
    }
}
