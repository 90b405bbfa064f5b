/*
 * Agent dashboard page that adds nothing to its generic base page typed to
 * AgentDashboardViewModel.
 */
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;

namespace RenmeTo.Views.Agent.AgentDashboard
{
    public class AgentDashboardScreenXaml : BaseContentPage<AgentDashboardViewModel>
    {
        /// <summary>
        /// Does no setup itself; only the implicitly called base constructor runs.
        /// </summary>
        public AgentDashboardScreenXaml()
        {
        }
    }
}
