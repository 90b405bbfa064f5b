/*
 * Builds the notifications page and, if settings hold a user id, shows one of three tabs by the
 * app's user type; otherwise the markup's visibility stands.
 */
using System;

using Xamarin.Forms;

namespace RenmeTo.Views.Agent.Notifications
{
	public partial class NotificationsScreen : NotificationsScreenXaml
	{
		public NotificationsScreen()
		{
			// Must run first, since it creates the tab elements from the markup that the checks
			// below change.
			InitializeComponent();
            if (!String.IsNullOrEmpty(Helpers.Settings.UserId))
            {
                if (App.UserType == Helpers.Keys.userTypeAgent)
                {
                    UserTab.IsVisible = false;
                    AgentTab.IsVisible = true;
                    LenderTab.IsVisible = false;
                }
                else if (App.UserType == Helpers.Keys.userTypeLender)
                {
                    UserTab.IsVisible = false;
                    AgentTab.IsVisible = false;
                    LenderTab.IsVisible = true;
                }
                else
                {
                    // Any user type other than agent or lender gets the user tab.
                    UserTab.IsVisible = true;
                    AgentTab.IsVisible = false;
                    LenderTab.IsVisible = false;
                }
            }

        }
	}
}
