/*
 * Gives the invite page a non-generic base bound to InviteAgentViewModel; its constructor adds
 * nothing to BaseContentPage's own setup.
 */
using RenmeTo.Helpers;
using RenmeTo.ViewModels.InviteAgent;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using Keys = RenmeTo.Helpers.Keys;

namespace RenmeTo.Views.InviteAgent
{
    public class InviteAgentScreenXaml : BaseContentPage<InviteAgentViewModel>
    {
        public InviteAgentScreenXaml()
        {
        }
    }
}
