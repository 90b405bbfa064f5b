/*
 * These BaseViewModel members build and open the nearby agents and lenders screen, the agent
 * dashboard and the notifications list. Each opener creates a new view model and view, sets the
 * view model's properties, assigns it as BindingContext and then navigates. The location openers
 * show an empty progress popup, read the current position and treat exactly 0,0 as no location,
 * showing an alert instead. In the methods with try blocks, any exception only closes the progress
 * popup.
 */
using RenmeTo.Helpers;
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.Agent.AgentDashboard;
using RenmeTo.ViewModels.Popup;
using System;
using RenmeTo.Views.Agent.MyTours;
using RenmeTo.Views.Agent.Notifications;
using System.Collections.ObjectModel;
using Xamarin.Forms.Maps;
using RenmeTo.ViewModels.AgentsInYourArea;
using RenmeTo.Services.Notification;
using RenmeTo.Views.AgentsInYourArea;

namespace RenmeTo.ViewModels.BaseViewModels
{
    public partial class BaseViewModel : BaseNotify
    {
        /// <summary>
        /// Entry point for the agents map or list screen. A ScreenType of 2 opens the screen with a
        /// back header and a preselected agent id; any other value keeps the default header.
        /// </summary>
        public async void Open_AgentsInYourAreaScreen(int ScreenType, string userid = null)
        {
            try
            {
                // The empty progress popup stays open until ClosePopup(false) runs. Every exit
                // path below calls it, including the catch.
                ProgressViewModel.ShowAlert("");

                Position position = await App.GetCurrentLocation();             
                // Only an exact 0,0 reading counts as no location. A position of 0.0001,0 still
                // opens the screen.
                if (position.Latitude == 0 && position.Longitude == 0)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(Keys.CheckLocationMsg, Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);
                }
                else
                {
                    AgentsInYourAreaViewModel vm = new AgentsInYourAreaViewModel();
                    AgentsInYourAreaScreen view = new AgentsInYourAreaScreen();

                    vm.ScreenTitle = Keys.titleAgentsInYourArea;

                    vm.Location = position;

                    // Only ScreenType 2 switches to the back header and passes userid through. For
                    // any other value, userid is ignored.
                    if (ScreenType == 2)
                    {
                        vm.IsHeaderVisible = false;
                        vm.IsHeaderWithBackVisible = true;
                        vm.SelectedAgentID = userid;
                    }

                    view.BindingContext = vm;

                    // The popup is closed only after PushAsync finishes, so it stays up during the
                    // page transition.
                    await App.Current.MainPage.Navigation.PushAsync(view, false);
					await ClosePopup(false);
				}
            }
            catch (Exception ex)
            {
                await ClosePopup(false);
            }
        }

        public async void GetLendersInYourAreaPressed(object sender, EventArgs e)
        {
            try
            {
                ProgressViewModel.ShowAlert("");

                Position position = await App.GetCurrentLocation();
                if (position.Latitude == 0 && position.Longitude == 0)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(Keys.CheckLocationMsg, Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);
                }
                else
                {
                    AgentsInYourAreaViewModel vm = new AgentsInYourAreaViewModel();
                    AgentsInYourAreaScreen view = new AgentsInYourAreaScreen();

                    vm.ScreenTitle = Keys.titleLendersInYourArea;

                    vm.Location = position;
                    // Setting the lender user type turns the same screen and view model used by
                    // Open_AgentsInYourAreaScreen into the lender search.
                    vm.SelectedUserType = (int)Models.Users.UserType.Lender;

                    vm.IsHeaderVisible = false;
                    vm.IsHeaderWithBackVisible = true;
                    vm.HaveAgentOrLender = "ALREADY HAVE A LENDER ?";
                    vm.NeedAgentOrLender = "NEED AN AGENT ?";

                    // The search starts with the "map" argument before the list flags and binding
                    // context are set. Its results are handled inside the view model.
                    vm.FindAgents("map");

                    // The lender list is shown and the agent list is hidden, the reverse of the
                    // agents-only flow.
                    vm.IsAgentsInAreaListVisible = false;
                    vm.IsLendersInAreaListVisible = true;

                    view.BindingContext = vm;

                    await App.Current.MainPage.Navigation.PushAsync(view, false);
					await ClosePopup(false);
				}
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        /// <summary>
        /// This method is static and has no progress popup or try/catch, unlike the other openers
        /// here.
        /// </summary>
        public async static void Open_AgentDashboardScreen()
        {
            AgentDashboardViewModel vm = new AgentDashboardViewModel();
            AgentDashboardScreen view = new AgentDashboardScreen();

            // The two settings checks are independent. If both are true, the second block runs
            // last and the button shows CHECK OUT. If neither is true, the view model keeps its
            // own defaults.
            if (RenmeTo.Helpers.Settings.IsCheckIn)
            {
                vm.CheckIntxt = "CHECK\nIN";
                vm.Checkinbordercolor = Xamarin.Forms.Color.Red;
                vm.Checkinbackgroundcolor = Xamarin.Forms.Color.White;
                vm.Checkintxtcolor = Xamarin.Forms.Color.Black;

                vm.IsCheckIn = true;
                vm.IsCheckOut = false;
            }

            if(RenmeTo.Helpers.Settings.IsCompanyAddressEnabled)
            {
                vm.CheckIntxt = "CHECK\nOUT";
                vm.Checkinbordercolor = Xamarin.Forms.Color.Transparent;
                vm.Checkinbackgroundcolor = Xamarin.Forms.Color.Red;
                vm.Checkintxtcolor = Xamarin.Forms.Color.White;

                vm.IsCheckIn = false;
                vm.IsCheckOut = true;
            }

			vm.ScreenTitle = Keys.titleAgentDashboard;

			view.BindingContext = vm;

			// Navigation goes through RemovePagesFromStackAndNavigate, not the plain PushAsync the
			// other openers use.
			await RemovePagesFromStackAndNavigate(view);
		}

        public async void NotificationPageNav()
        {
            try
            {
                // With no stored user id, the login popup opens and no notifications are fetched.
                if (string.IsNullOrEmpty(Settings.UserId))
                {
                    Open_RequiredLoginPopup();
                    return;
                }

                // When offline, no progress popup has been opened, so the else branch only shows
                // the alert.
                if (App.IsNetworkRechable)
                {
                    ProgressViewModel.ShowAlert("");

                    var notificationResult = await NotificationServices.ListNotificationByUserIdService(new NotificationsInputModel() { UserID = Helpers.Settings.UserId });

                    // A null response, or one whose Result is false, closes the popup and shows no
                    // message or screen.
                    if (notificationResult != null)
                    {
                        if (notificationResult.Result)
                        {
                            NotificationsViewModel vm = new NotificationsViewModel();
                            vm.ScreenTitle = Keys.titleNotifications;

                            NotificationsScreen view = new NotificationsScreen();

                            // The list starts out empty so the Count below still works when Data
                            // is null. For example, a null Data gives a badge of 0.
                            vm.Notificationlist = new ObservableCollection<NotificationsModel>();

                            if (notificationResult.Data != null)
                            {
                                vm.Notificationlist = notificationResult.Data;
                            }

                            int notificationCount = vm.Notificationlist.Count;

                            // The stored badge and the screen's badge are both set to the number
                            // of returned items. Five notifications set both to 5.
                            Settings.NotificationBadge = notificationCount;
                            vm.NotificationBadgeCount = notificationCount;
                             
                            view.BindingContext = vm;

                            await App.Current.MainPage.Navigation.PushAsync(view, false);
                            await ClosePopup(false);
                        }
                        else
                        {
                            await ClosePopup(false);
                        }
                    }
                    else
                    {
                        await ClosePopup(false);
                    }
                }
                else
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                // A failed service call or navigation lands here and only closes the progress
                // popup.
                await ClosePopup(false);
            }
        }
    }
}
