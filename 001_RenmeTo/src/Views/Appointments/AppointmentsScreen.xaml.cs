/*
 * Each time the appointments page appears, it shows either the agent or the user tab and header
 * based on App.UserType, and flags the matching footer navigation bar as active.
 */
using RenmeTo.Helpers;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RenmeTo.Views.Appointments
{
	public partial class AppointmentsScreen : AppointmentsScreenXaml
	{
		public AppointmentsScreen ()
		{
			InitializeComponent ();       
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			// Every user type other than the agent type takes the else branch, and neither branch
			// clears the other footer flag.
			if (App.UserType == Keys.userTypeAgent) {
				UserTab.IsVisible = false;
				AgentTab.IsVisible = true;
				HeaderWithBack.IsVisible = true;
				Header.IsVisible = false;
				App.IsLenderFooterNavigationbarActive = true;
			} else {
				HeaderWithBack.IsVisible = false;
				Header.IsVisible = true;
				UserTab.IsVisible = true;
				AgentTab.IsVisible = false;
				App.IsFooterNavigationbarActive = true;
			}
		}
	}
}
