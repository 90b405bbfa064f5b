using RenmeTo.Common;
using RenmeTo.Controls;
using RenmeTo.Controls.PlaceFelds;
using RenmeTo.Services;
using RenmeTo.SubViews;
using RenmeTo.Views.Agent;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Agent.AgentDashboard
{
	public partial class AgentDashboardScreen : AgentDashboardScreenXaml
	{
	}
}
