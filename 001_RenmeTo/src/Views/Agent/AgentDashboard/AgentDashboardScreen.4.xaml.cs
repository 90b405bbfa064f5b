using RenmeTo.SubViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Agent.AgentDashboard
{
	public partial class AgentDashboardScreen : AgentDashboardScreenXaml
	{
	}
}
