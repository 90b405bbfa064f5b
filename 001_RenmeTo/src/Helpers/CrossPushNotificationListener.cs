/*
 * Receives push notifications from the PushNotification plugin and reacts to them in the running
 * app. OnMessage converts the JSON payload into a PushNotificationsModel and passes it to
 * HendalNotification. HendalNotification is public static, so other code can also call it
 * directly. On the main thread, it reads Settings (UserId, UserTypeId, badge and appointment
 * totals) and the page on top of the navigation stack. It then shows an alert, refreshes that
 * page's view model or offers to navigate, depending on the user type and the notification type
 * code. OnRegistered stores the device token in Settings.
 */
using System;
using Newtonsoft.Json.Linq;
using Plugin.Settings;
using PushNotification.Plugin;
using PushNotification.Plugin.Abstractions;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Appointments;
using RenmeTo.ViewModels.Agent;
using RenmeTo.ViewModels.ManageAgentLender;
using RenmeTo.ViewModels.VirtualTours;
using Xamarin.Forms;
using Plugin.Connectivity;
using Newtonsoft.Json;
using System.Linq;
using DurianCode.PlacesSearchBar;
using Xamarin.Forms.PlatformConfiguration;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// Implements the plugin's listener interface. Only OnMessage and OnRegistered do any work; the
    /// other callbacks are empty or return a constant.
    /// </summary>
    public class CrossPushNotificationListener : IPushNotificationListener
    {
        /// <summary>
        /// Plugin callback for an incoming notification. The deviceType argument is not used, so
        /// payloads from all platforms go through the same model and handler.
        /// </summary>
        public void OnMessage(JObject values, DeviceType deviceType)
        {
            // Set before parsing, so the flag is raised even when the payload cannot be
            // deserialized.
            App.IsNotificationArrived = true;
            try
            {
                // Round-trips the JObject through its JSON text into the typed model. The try
                // covers deserialization and scheduling the handler. The work inside the
                // main-thread lambda runs later and is outside it.
                HendalNotification(JsonConvert.DeserializeObject<PushNotificationsModel>(values.ToString()));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dispatches one notification by Settings.UserTypeId and aps.type. On the current page it
        /// either shows a plain alert and refreshes, or asks Yes/No and opens another screen
        /// through BaseViewModel. Type codes that a branch does not list produce no dialog.
        /// </summary>
        public static void HendalNotification(PushNotificationsModel notificationPayload)
        {
            // Page access and dialogs must run on the UI thread. The lambda is async, so this
            // method returns before any dialog is closed.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Nothing happens at all when the payload or its aps object is null, or when
                // Settings.UserId is empty.
                if (notificationPayload != null && notificationPayload.aps != null && !string.IsNullOrEmpty(Settings.UserId))
                {
                    // Clears the app icon badge through the platform-specific IApp service before
                    // any page checks.
                    DependencyService.Get<IApp>().UpdateBedge(0);
                    // LastOrDefault gives the page on top of the stack, or null when the stack is
                    // empty. That null case stops processing at the next check.
                    var currentPage = App.Current.MainPage.Navigation.NavigationStack.LastOrDefault();

                    // Compares the exact runtime type, so a main page that is a NavigationPage
                    // subclass or any other page type skips all handling.
                    if (currentPage != null && Xamarin.Forms.Application.Current.MainPage.GetType() == typeof(NavigationPage))
                    {
                        // Numeric notification kind from the payload. It selects the branch below
                        // only in combination with the user type.
                        int NotiType = notificationPayload.aps.type;
                        string alert = string.Empty;
                        // Fixed title used for every plain OK alert. Only the Yes/No prompts use
                        // their own titles.
                        string HeaderText = "RENMETO";
                        // Stays empty unless the payload carries a tour id. Type 14 requires it to
                        // be non-empty.
                        string TourId = "";

                        if(notificationPayload.aps.TourId != null)
                        {
                            TourId = notificationPayload.aps.TourId.ToString();
                        }

                        if (notificationPayload.aps.alert != null)
                        {
                            // Trimmed and uppercased, and left empty when absent. The next line
                            // copies aps.badge into both Settings.NotificationBadge and the page's
                            // view model. This cast assumes the top page binds to a BaseViewModel.
                            alert = notificationPayload.aps.alert.Trim().ToUpper();
                        }
                        ((BaseViewModel)currentPage.BindingContext).NotificationBadgeCount = Settings.NotificationBadge = notificationPayload.aps.badge;

                        // Pages are matched by class name string, so renaming a page class
                        // silently changes which branch runs. The notifications screen takes
                        // priority over the user-type branches: any notification there shows the
                        // alert and reloads the list.
                        if (currentPage.GetType().Name == "NotificationsScreen")
                        {
                            await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                            ((NotificationsViewModel)currentPage.BindingContext).RefreshNotifications();
                        }
                        else if (Settings.UserTypeId == "1")
                        {
                            // User type "1" branch. Type 1 refreshes if the appointments screen is
                            // on top, otherwise offers to open it. Either way the stored
                            // appointment total is incremented.
                            if (NotiType == 1)
                            {
                                // When already on the appointments screen, the user sees the alert
                                // text and the list reloads in place, without a prompt.
                                if (currentPage.GetType().Name == "AppointmentsScreen")
                                {
                                    await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                    ((AppointmentsViewModel)currentPage.BindingContext).RefreshAppointment();
                                }
                                else
                                {
                                    // The Yes/No prompt uses fixed text instead of the payload
                                    // alert. Both title and question are uppercased for display.
                                    var title = "New Appointment Notification";
                                    var question = "New appointment added. You want to move on appointment screen?";
                                    // The accept/cancel overload of DisplayAlert returns true only
                                    // for Yes. A No answer leaves the user on the current page.
                                    if (await App.Current.MainPage.DisplayAlert(title.ToUpper(), question.ToUpper(), Keys.YesCapsText, Keys.NoCapsText))
                                    {
                                        ((BaseViewModel)currentPage.BindingContext).Open_AppointmentsScreen();
                                    }
                                }
                                ((BaseViewModel)currentPage.BindingContext).AppointmentCount = ++Settings.TotalAppointments;
                            }
                            else if (NotiType == 2)
                            {
                                // Type 2 always alerts first, then reloads if on the appointments
                                // screen. It then decrements the total; for example,
                                // TotalAppointments 4 becomes 3 and the page's AppointmentCount
                                // shows 3.
                                await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                if (currentPage.GetType().Name == "AppointmentsScreen")
                                {
                                    ((AppointmentsViewModel)currentPage.BindingContext).RefreshAppointment();
                                }
                                ((BaseViewModel)currentPage.BindingContext).AppointmentCount = --Settings.TotalAppointments;
                            }
                            else if (NotiType == 4)
                            {
                                // Type 4 follows the same pattern as type 1, for the leads screen,
                                // but changes no counter.
                                if (currentPage.GetType().Name == "MyLeadsScreen")
                                {
                                    await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                    ((MyLeadsViewModel)currentPage.BindingContext).RefreshLeads();
                                }
                                else
                                {
                                    var title = "New Leads Notification";
                                    var question = "New Leads added. You want to move on my leads screen?";
                                    if (await App.Current.MainPage.DisplayAlert(title.ToUpper(), question.ToUpper(), Keys.YesCapsText, Keys.NoCapsText))
                                    {
                                        ((BaseViewModel)currentPage.BindingContext).Open_MyLeadsScreen();
                                    }
                                }
                            }
                            else if (NotiType == 7)
                            {
                                // Type 7 uses the lender connection screen with its own refresh
                                // method and prompt.
                                if (currentPage.GetType().Name == "LenderConnectionScreen")
                                {
                                    await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                    ((LenderConnectionViewModel)currentPage.BindingContext).Refresh_AgentLenderConnection();
                                }
                                else
                                {
                                    var title = "New Lender Connected Notification";
                                    var question = "New Lender Connected. You want to move on lender connection screen?";
                                    if (await App.Current.MainPage.DisplayAlert(title.ToUpper(), question.ToUpper(), Keys.YesCapsText, Keys.NoCapsText))
                                    {
                                        ((BaseViewModel)currentPage.BindingContext).Open_AgentLenderConnectionScreen();
                                    }
                                }
                            }
                            else if (NotiType == 8)
                            {
                                // Type 8 always alerts, and reloads leads only when the leads
                                // screen is on top.
                                await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                if (currentPage.GetType().Name == "MyLeadsScreen")
                                {
                                    ((MyLeadsViewModel)currentPage.BindingContext).RefreshLeads();
                                }
                            }
                            else if (NotiType == 11)
                            {
                                // Type 11 always alerts, and reloads connections only when the
                                // lender connection screen is on top.
                                await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                if (currentPage.GetType().Name == "LenderConnectionScreen")
                                {
                                    ((LenderConnectionViewModel)currentPage.BindingContext).Refresh_AgentLenderConnection();
                                }
                            }
                            else if (NotiType == 13)
                            {
                                // Type 13 only shows the alert, with no refresh. User type "2" has
                                // the same handling for this code.
                                await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);                                
                            }
                            else if (NotiType == 14 && !string.IsNullOrEmpty(TourId))
                            {
                                // Type 14 with no tour id falls through every branch and shows
                                // nothing. With an id, Yes opens the edit screen for that tour.
                                var title = "Update Tour Reminder Notification";
                                var question = "You need to update your tour. You want to move on Edit tours screen?";
                                if (await App.Current.MainPage.DisplayAlert(title.ToUpper(), question.ToUpper(), Keys.YesCapsText, Keys.NoCapsText))
                                {
                                    ((BaseViewModel)currentPage.BindingContext).Open_EditToursScreen(TourId);
                                }
                            }
                        }
                        else if (Settings.UserTypeId == "2")
                        {
                            // User type "2" branch. Types 5, 9 and 13 only alert; types 6 and 10
                            // involve the manage agents screen.
                            if (NotiType == 5)
                            {
                                await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                            }
                            else if (NotiType == 6)
                            {
                                // On the manage agents screen, the alert is shown and the list
                                // reloads in place. Elsewhere, a Yes/No prompt offers to open it.
                                if (currentPage.GetType().Name == "ManageAgentsScreen")
                                {
                                    await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                    ((ManageAgentLenderViewModel)currentPage.BindingContext).Refresh_ManageAgents();
                                }
                                else
                                {
                                    var title = "New Agent Connected Notification";
                                    var question = "New Agent Connected. You want to move on Manage Agents screen?";
                                    if (await App.Current.MainPage.DisplayAlert(title.ToUpper(), question.ToUpper(), Keys.YesCapsText, Keys.NoCapsText))
                                    {
                                        ((BaseViewModel)currentPage.BindingContext).Open_ManageAgentsScreen();
                                    }
                                }
                            }
                            else if (NotiType == 9)
                            {
                                // Type 9 only shows the alert text.
                                await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                            }
                            else if (NotiType == 10)
                            {
                                // Type 10 always alerts, then reloads the agent list only if that
                                // screen is on top.
                                await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                if (currentPage.GetType().Name == "ManageAgentsScreen")
                                {
                                    ((ManageAgentLenderViewModel)currentPage.BindingContext).Refresh_ManageAgents();
                                }
                            }
                            else if (NotiType == 13)
                            {
                                await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);                                
                            }
                        }
                        else if (Settings.UserTypeId == "3")
                        {
                            // User type "3" branch. Type 3 alerts, reloads appointments when that
                            // screen is on top, and decrements the stored total just like type 2.
                            if (NotiType == 3)
                            {
                                await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                if (currentPage.GetType().Name == "AppointmentsScreen")
                                {
                                    ((AppointmentsViewModel)currentPage.BindingContext).RefreshAppointment();
                                }
                                ((BaseViewModel)currentPage.BindingContext).AppointmentCount = --Settings.TotalAppointments;
                            }
                            else if (NotiType == 12)
                            {
                                // Type 12 reloads the tours list when already on the virtual tours
                                // screen. Otherwise it asks whether to open that screen.
                                if (currentPage.GetType().Name == "VirtualToursScreen")
                                {
                                    await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                    ((VirtualToursViewModel)currentPage.BindingContext).Refresh_VirtualTours(false);
                                }
                                else
                                {
                                    var title = "New Tour Added Notification";
                                    var question = "New Tour Added. You want to move on Tours In Your Area screen?";
                                    if (await App.Current.MainPage.DisplayAlert(title.ToUpper(), question.ToUpper(), Keys.YesCapsText, Keys.NoCapsText))
                                    {
                                        ((BaseViewModel)currentPage.BindingContext).Open_VirtualToursScreen();
                                    }
                                }
                            }
                            else if (NotiType == 15)
                            {
                                // Type 15 repeats the type 12 flow with different prompt text, so
                                // both codes lead to the same screen and refresh.
                                if (currentPage.GetType().Name == "VirtualToursScreen")
                                {
                                    await App.Current.MainPage.DisplayAlert(HeaderText, alert, Keys.OkCapsText);
                                    ((VirtualToursViewModel)currentPage.BindingContext).Refresh_VirtualTours(false);
                                }
                                else
                                {
                                    var title = "Tour Update Notification";
                                    var question = "Tour price or status updated by agent. You want to move on Tours In Your Area screen?";
                                    if (await App.Current.MainPage.DisplayAlert(title.ToUpper(), question.ToUpper(), Keys.YesCapsText, Keys.NoCapsText))
                                    {
                                        ((BaseViewModel)currentPage.BindingContext).Open_VirtualToursScreen();
                                    }
                                }
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Stores the token the plugin reports, overwriting any earlier one. The deviceType
        /// argument is ignored.
        /// </summary>
        public void OnRegistered(string token, DeviceType deviceType)
        {
            Settings.DeviceToken = token;
        }

        /// <summary>
        /// Unregistration leaves Settings.DeviceToken unchanged.
        /// </summary>
        public void OnUnregistered(DeviceType deviceType)
        {

        }

        /// <summary>
        /// Registration or delivery errors reported by the plugin are dropped without any action.
        /// </summary>
        public void OnError(string message, DeviceType deviceType)
        {

        }

        /// <summary>
        /// Returns true in every case; the app state, user type and payload play no part in this
        /// answer.
        /// </summary>
        public bool ShouldShowNotification()
        {
            return true;
        }
    }
}
