/*
 * Declares a page typed to LenderConnectionViewModel through its generic base, adding nothing but
 * an empty constructor.
 */
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.Agent.LenderConnection
{
    public class LenderConnectionScreenXaml : BaseContentPage<LenderConnectionViewModel>
    {
        public LenderConnectionScreenXaml()
        {
        }
    }
}
