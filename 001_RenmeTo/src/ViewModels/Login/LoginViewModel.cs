/*
 * Drives the login screen: it validates the bound email and password in a fixed order and sends
 * them, with the device token and platform code, to UserServices.LoginService. On success it
 * copies the returned profile into Settings and then chooses the next screen. Agents and lenders
 * reach their dashboard or the payment popup depending on subscription, while other types open
 * home or book the tour held in toursModel through AddAppointments. AutoLogin repeats the request
 * from the stored email and type ID and routes by any pending notification; on refusal, its popup
 * wipes the stored session.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Login;
using RenmeTo.Services.Users;
using RenmeTo.Services.PlanPricing;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.ForgotPassword;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.PlanPricing;
using RenmeTo.Views.ForgotPassword;
using RenmeTo.Views.PlanPricing;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RenmeTo.ViewModels.Home;
using RenmeTo.ViewModels.InAppPurchase;
using RenmeTo.Popups;
using RenmeTo.Views.Home;

namespace RenmeTo.ViewModels.Login
{
    public class LoginViewModel : BaseViewModel
    {
        /// <summary>
        /// Public backing value for date, set at construction to today's date at midnight. Writing
        /// it directly skips the setter's trimming and raises no change notification.
        /// </summary>
        public DateTime _date { get; set; } = DateTime.Now.Date;

        /// <summary>
        /// Starts at the current hour and minute with seconds at zero, matching what the Time
        /// setter stores. As with _date, direct writes bypass that setter.
        /// </summary>
        public TimeSpan _Time { get; set; } = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);

        #region Constructor
        public LoginViewModel()
        {

        }
        #endregion

        /// <summary>
        /// Opens the store session for the two memberships once per run, so the payment screen
        /// finds their products.
        /// </summary>
        public async Task SetUpInAppPurchaseData()
        {
            // The product IDs are assigned on every call, even when the store view model already
            // exists. They are the same two values passed to its constructor below.
            App.AgentProduct = "renmeto.membership.agent";
            App.LenderProduct = "renmeto.membership.lender";
            if (App.SubscriptionViewModel == null)
            {
                App.SubscriptionViewModel = new InAppViewModel(App.AgentProduct, App.LenderProduct);
                // Saved purchase state is read from the application's persisted Properties
                // dictionary before the product list is loaded.
                App.SubscriptionViewModel.RestoreState(App.Current.Properties);
                await App.SubscriptionViewModel.LoadProducts();
            }
        }

        #region Properties

        /// <summary>
        /// Public backing field for Email. Assigning it directly changes the value without
        /// notifying bindings.
        /// </summary>
        public string _Email { get; set; }
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                _Email = value;
                // The notification name matches the property name, which is what lets a binding on
                // Email refresh.
                SetPropertyChanged("Email");
            }
        }

        /// <summary>
        /// Same pattern as _Email: direct writes bypass the notification that Password raises.
        /// </summary>
        public string _Password { get; set; }
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
                SetPropertyChanged("Password");
            }
        }

        public DateTime date
        {
            get
            {
                return _date;
            }
            set
            {
                // Only the calendar day is kept, because the time of day comes from Time. A picked
                // value of 14:35 on some day is stored as midnight of that day.
                _date = value.Date;
                SetPropertyChanged("date");
            }
        }
        public TimeSpan Time
        {
            get
            {
                return _Time;
            }
            set
            {
                // The value is rebuilt from the Hours and Minutes components only. So 09:41:37.5
                // becomes 09:41:00, and any whole-day part of the span is dropped; AddAppointments
                // later joins this with the day from date.
                value = new TimeSpan(value.Hours, value.Minutes, 0);
                _Time = value;
                SetPropertyChanged("Time");
            }
        }

        /// <summary>
        /// When set, a successful login by a user who is neither agent nor lender books this tour
        /// instead of opening home. AddAppointments reads its TourId and UserID, and btnLogin_Click
        /// calls it only when this is set.
        /// </summary>
        private ToursModel _toursModel { get; set; }
        public ToursModel toursModel
        {
            get
            {
                return _toursModel;
            }
            set
            {
                _toursModel = value;
                SetPropertyChanged("ToursModel");
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Books the tour in toursModel for the logged-in user at the picked day and time, then
        /// opens the appointments screen. A server refusal shows the server's message upper-cased,
        /// and a null result just closes the progress popup.
        /// </summary>
        public async Task AddAppointments()
        {
            // Returns before the progress popup is shown, so this path needs no ClosePopup.
            if (!App.IsNetworkRechable)
            {
                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                return;
            }

            ProgressViewModel.ShowAlert("");

            AppointmentsInputModel input = new AppointmentsInputModel();
            // The user comes from Settings.UserId, so this must run after login has stored it; the
            // agent is the tour's owner.
            input.UserID = Settings.UserId;
            input.TourID = toursModel.TourId;
            input.AgentID = toursModel.UserID;
            // Status, an empty AppointmentID and Mode 1 are sent as fixed values on every booking.
            input.Status = "DeActive1";
            input.AppointmentID = "";
            input.Mode = 1;

            // Joins the day from date with the hour and minute from Time, so day D with Time 15:30
            // gives D 15:30:00. This DateTime has Unspecified kind, so ToUniversalTime treats it
            // as device-local time and shifts it by the local offset.
            DateTime combineDate = new DateTime(date.Year, date.Month, date.Day, Time.Hours, Time.Minutes, 0);
            input.AppointmentOn = combineDate.ToUniversalTime();
            // The same time is also sent as a string built by Utility.ConvertTimeTo24HRString,
            // separate from the UTC conversion above.
            input.AppointmentTime = Utility.ConvertTimeTo24HRString(Time);

            var result = await AppointmentsService.InsertUpdateDeleteAppointments(input);
            // Every branch below closes the progress popup opened above before it navigates or
            // alerts.
            if (result != null)
            {
                if (result.Result)
                {
                    await ClosePopup(false);
                    Open_AppointmentsScreen();
                }
                else
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(result.Message.ToUpper(), Keys.OkCapsText);
                }
            }
            else
            {
                await ClosePopup(false);
            }
        }
        #endregion
        #region Commands
        /// <summary>
        /// Each read of this property creates a new Command wrapping the handler; the other command
        /// properties do the same.
        /// </summary>
        public ICommand btnCreateAccount_ClickCommand
        {
            get
            {
                return new Command(btnCreateAccount_Click);
            }
        }
        /// <summary>
        /// Loads the plan and price text for the current user type, then pushes the pricing screen
        /// bound to a freshly filled PlanPricingViewModel.
        /// </summary>
        public async void btnCreateAccount_Click()
        {
            try
            {
                ProgressViewModel.ShowAlert("");

                PlanPricingViewModel nextModel = new PlanPricingViewModel();
                nextModel.ScreenTitle = Keys.titlePlanPricing;


                // The stored user ID is cleared before the request is sent, so it stays empty even
                // when the request fails.
                Settings.UserId = string.Empty;
                PlanPricingModel input = new PlanPricingModel();
                // Mode 1 asks for agent pricing and 2 for lender pricing. For any other
                // App.UserType, Mode keeps PlanPricingModel's default.
                if (App.UserType == Keys.userTypeAgent)
                {
                    input.Mode = 1;
                }
                else if (App.UserType == Keys.userTypeLender)
                {
                    input.Mode = 2;
                }
                var result = await PlanPricingService.PlanpriceService(input);
                if (result != null)
                {
                    if (result.Result)
                    {
                        var PlanPricingScreen = new PlanPricingScreen();
                        nextModel.Text1 = result.Data.Text1;
                        nextModel.Text2 = result.Data.Text2;
                        nextModel.Text3 = result.Data.Text3;
                        nextModel.Text4 = result.Data.Text4;
                        nextModel.Price = result.Data.Price;

                        nextModel.DataList = new System.Collections.ObjectModel.ObservableCollection<PlanPricingTextModel>();
                        // All is used only to walk the list: the lambda always returns true, so
                        // every item is visited. When lstText is null, the conditional access
                        // skips the walk and DataList stays empty.
                        result.Data.lstText?.All(text =>
                        {
                            if (!string.IsNullOrEmpty(text))
                            {
                                // Empty entries are skipped. The separator shows when the text's
                                // first index in the full list is below the last index, so for A,
                                // B, C the flags are true, true, false.
                                nextModel.DataList.Add(new PlanPricingTextModel() { Text = text, IsSaperatorVisible = (result.Data.lstText?.IndexOf(text) < (result.Data.lstText?.Count - 1)) ? true : false });
                            }
                            return true;
                        });

                        PlanPricingScreen.BindingContext = nextModel;
                        // The pricing screen is pushed before the progress popup is closed.
                        await App.Current.MainPage.Navigation.PushAsync(PlanPricingScreen, false);

                        await ClosePopup(false);
                    }
                    else
                    {
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert(result.Message.ToUpper(), Keys.OkCapsText);
                    }
                }
                else
                {
                    await ClosePopup(false);
                }
            }
            catch (Exception ex) { await ClosePopup(false); }
            finally { }
        }
        public ICommand btnLogin_ClickCommand
        {
            get
            {
                return new Command(btnLogin_Click);
            }
        }
        /// <summary>
        /// The checks run in order: empty email, email format, empty password, length under six,
        /// then network. The first failure alerts and returns before any progress popup appears.
        /// </summary>
        public async void btnLogin_Click()
        {
            try
            {
                if (Email == null || Email.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!Utility.emailIsValid(Email))
                {
                    AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (Password == null || Password.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.PasswordValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                // Length is measured on the untrimmed text, so spaces count. "  abcd" has length 6
                // and passes, while "abc12" has length 5 and is rejected.
                if (Password.Length < 6)
                {
                    AlertPopupViewModel.Alert(Keys.InvalidPasswordMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                ProgressViewModel.ShowAlert("");

                LoginInputModel input = new LoginInputModel();
                LoginResultModel result = new LoginResultModel();
                input.Email = Email;
                input.Password = Password;

                // Agent and lender map to their UserType values. Any other App.UserType value,
                // including an empty one, is sent as Other.
                if (App.UserType == Keys.userTypeAgent)
                {
                    input.UserTypeID = (int)Models.Users.UserType.Agent;
                }
                else if (App.UserType == Keys.userTypeLender)
                {
                    input.UserTypeID = (int)Models.Users.UserType.Lender;
                }
                else
                {
                    input.UserTypeID = (int)Models.Users.UserType.Other;//other railtor
                }

                //Device registration token
                input.DeviceToken = Settings.DeviceToken;
                // Any platform other than Android is reported as 1.
                input.DeviceType = 1;//ios
                if (Device.RuntimePlatform == "Android")
                {
                    input.DeviceType = 2;//android
                }
                //End

                result = await UserServices.LoginService(input);
                if (result != null)
                {
                    if (result.Result)
                    {
                        // The whole returned profile is written to Settings before navigation;
                        // AutoLogin later reads the stored email and type ID from there.
                        Settings.UserId = result.Data.UserID;
                        Settings.AccessToken = result.Data.AccessToken;
                        Settings.UserName = result.Data.FullName;
                        Settings.UserProfile = result.Data.ImageFilePath;
                        Settings.CompanyLogo = result.Data.LogoFilePath;//31_08_2018
                        Settings.CompanyName = result.Data.CompanyName;
                        Settings.UserEmail = result.Data.Email;
                        Settings.NotificationBadge = result.Data.BadgeCount;
                        Settings.TotalAppointments = result.Data.UpcomingAppointmentCount;
                        Settings.IsSubscribedUser = result.Data.IsSubscribed;//28_08_2018

                        //20_09_2018 : New Static Address Change
                        Settings.IsCompanyAddressEnabled = result.Data.IsCompanyAddressEnabled;
                        //27_09_2018 : New feature CHECK-IN
                        Settings.IsCheckIn = result.Data.IsCheckIn;
                        Settings.IsScheduleCheckIn = result.Data.IsScheduleCheckIn;
                        //END
                        if (App.UserType == Keys.userTypeAgent)
                        {
                            // The role is stored as the string "1", "2" or "3". AutoLogin reads
                            // this string back to pick its branch and, through Convert.ToInt32, as
                            // the type ID it sends.
                            Settings.UserTypeId = "1";
                            // The location update is awaited before the progress popup closes, so
                            // it finishes before the next screen opens.
                            await App.UpdateUserCurrentLocation(); // 12-11-2018
                            await ClosePopup(false);
                            // An unsubscribed agent is sent to the payment popup with the login
                            // data instead of the dashboard; the lender branch follows the same
                            // rule.
                            if (result.Data.IsSubscribed)
                            {
                                Open_AgentDashboardScreen();
                            }
                            else
                            {
                                Open_PaymentPopup(result.Data);
                            }
                        }
                        else if (App.UserType == Keys.userTypeLender)
                        {
                            Settings.UserTypeId = "2";
                            await App.UpdateUserCurrentLocation(); // 12-11-2018
                            await ClosePopup(false);
                            if (result.Data.IsSubscribed)
                            {
                                Open_LenderDashbordScreen();
                            }
                            else
                            {
                                Open_PaymentPopup(result.Data);
                            }
                        }
                        else
                        {
                            //for other user type like Service Railtor and Contractor
                            Settings.UserTypeId = "3";
                            // The progress popup is closed before AddAppointments runs, since that
                            // method opens and closes its own.
                            await ClosePopup(false);
                            if (toursModel == null)
                            {
                                Open_HomeScreen();
                            }
                            else
                            {
                                // A tour chosen before login is booked right away. AddAppointments
                                // checks the network again and uses the Settings.UserId just
                                // stored.
                                await AddAppointments();
                            }
                        }
                    }
                    else
                    {
                        await ClosePopup(false);
                        // A refused login shows the app's fixed unauthenticated message, not
                        // result.Message.
                        AlertPopupViewModel.Alert(Keys.UnauthenticatedUserMsg.ToUpper(), Keys.OkCapsText);
                    }
                }
                else
                {
                    // A null result closes the progress popup without any alert.
                    await ClosePopup(false);
                }
            }
            catch (Exception ex) { await ClosePopup(false); }
            finally { }
        }
        public ICommand ForgotPassword_ClickCommand
        {
            get
            {
                return new Command(ForgotPassword_Click);
            }
        }
        /// <summary>
        /// Opens the forgot-password screen with its own view model. No progress popup is used, and
        /// any exception is ignored.
        /// </summary>
        public async void ForgotPassword_Click()
        {
            try
            {
                ForgotPasswordViewModel nextModel = new ForgotPasswordViewModel();
                nextModel.ScreenTitle = Keys.titleForgotPassword;

                var ForgotPasswordScreen = new ForgotPasswordScreen();
                ForgotPasswordScreen.BindingContext = nextModel;

                await App.Current.MainPage.Navigation.PushAsync(ForgotPasswordScreen, false);

            }
            catch (Exception ex)
            {
            }
            finally { }
        }

        //if user alreay loggedin but app is closed (app is killed from system) then it is not automatically logged in. So we are using this method to login automatically
        public async void AutoLogin()
        {
            try
            {
                // No password is sent: the request carries only the stored email, the stored user
                // type ID and the device token. An empty stored email, as left after the session
                // is cleared below, stops here with the email alert.
                if (Settings.UserEmail == null || Settings.UserEmail.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!Utility.emailIsValid(Settings.UserEmail))
                {
                    AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                LoginInputModel input = new LoginInputModel();
                LoginResultModel result = new LoginResultModel();
                input.Email = Settings.UserEmail;

                // Convert.ToInt32 turns a null string into 0 and throws FormatException for an
                // empty or non-numeric one. The catch at the end handles that by closing any
                // popup.
                input.UserTypeID = Convert.ToInt32(Settings.UserTypeId);

                //Device registration token
                input.DeviceToken = Settings.DeviceToken;
                input.DeviceType = 1;//ios
                if (Device.RuntimePlatform == "Android")
                {
                    input.DeviceType = 2;//android
                }
                //End

                result = await UserServices.AutoLoginService(input);
                if (result != null)
                {
                    if (result.Result)
                    {
                        // This is the same session copy as in btnLogin_Click, so both paths leave
                        // Settings in the same shape.
                        Settings.UserId = result.Data.UserID;
                        Settings.AccessToken = result.Data.AccessToken;
                        Settings.UserName = result.Data.FullName;
                        Settings.UserProfile = result.Data.ImageFilePath;
                        Settings.CompanyLogo = result.Data.LogoFilePath;//31_08_2018
                        Settings.CompanyName = result.Data.CompanyName;
                        Settings.UserEmail = result.Data.Email;
                        Settings.NotificationBadge = result.Data.BadgeCount;
                        Settings.TotalAppointments = result.Data.UpcomingAppointmentCount;
                        Settings.IsSubscribedUser = result.Data.IsSubscribed;//28_08_2018

                        //20_09_2018 : New Static Address Change
                        Settings.IsCompanyAddressEnabled = result.Data.IsCompanyAddressEnabled;
                        //27_09_2018 : New feature CHECK-IN
                        Settings.IsCheckIn = result.Data.IsCheckIn;
                        Settings.IsScheduleCheckIn = result.Data.IsScheduleCheckIn;

                        // The branch comes from the stored type ID, and App.UserType is restored
                        // from it so later comparisons against Keys see the same role as after a
                        // manual login. A stored value other than "1", "2" or "3" matches no
                        // branch, so a successful response opens no screen.
                        if (Settings.UserTypeId == "1")
                        {
                            App.UserType = Keys.userTypeAgent;
                            if (result.Data.IsSubscribed)
                            {
                                // Only subscribed users update their location here; an
                                // unsubscribed agent goes to the payment popup without it.
                                await App.UpdateUserCurrentLocation(); // 12-11-2018
                                                                       // Popup close off - 10-06-2019
                                #region ON LOGIN CLICK APP NOTIFICATION NAVIGATION
                                if (App.IsFromNotification == true)
                                {
                                    // The flag is cleared before navigating so the same
                                    // notification is not acted on a second time.
                                    App.IsFromNotification = false;
                                    // Exactly one footer flag is set true per role: agent here,
                                    // then lender and generic in the branches below.
                                    App.IsAgentFooterNavigationbarActive = true;
                                    App.IsLenderFooterNavigationbarActive = false;
                                    App.IsFooterNavigationbarActive = false;
                                    // Type 1 opens appointments, 4 leads, 7 the agent-lender
                                    // connection screen and 14 tours. Types 2, 8, 11 and 13, and
                                    // every unlisted type, open the agent dashboard.
                                    if (App.NotificationType == 1)
                                    {
                                        Open_AppointmentsScreen();
                                    }
                                    else if (App.NotificationType == 2)
                                    {
                                        Open_AgentDashboardScreen();
                                    }
                                    else if (App.NotificationType == 4)
                                    {
                                        Open_MyLeadsScreen();
                                    }
                                    else if (App.NotificationType == 7)
                                    {
                                        Open_AgentLenderConnectionScreen();
                                    }
                                    else if (App.NotificationType == 8)
                                    {
                                        Open_AgentDashboardScreen();
                                    }
                                    else if (App.NotificationType == 11)
                                    {
                                        Open_AgentDashboardScreen();
                                    }
                                    else if (App.NotificationType == 13)
                                    {
                                        Open_AgentDashboardScreen();
                                    }
                                    else if (App.NotificationType == 14)
                                    {
                                        Open_MyToursScreen();
                                    }
                                    else
                                    {
                                        Open_AgentDashboardScreen();
                                    }
                                }
                                else
                                {
                                    Open_AgentDashboardScreen();
                                }
                                #endregion
                            }
                            else
                            {
                                // On this path App.IsFromNotification is left set, so a pending
                                // notification type survives.
                                Open_PaymentPopup(result.Data);
                            }
                        }
                        else if (Settings.UserTypeId == "2")
                        {
                            App.UserType = Keys.userTypeLender;
                            if (result.Data.IsSubscribed)
                            {
                                await App.UpdateUserCurrentLocation(); // 12-11-2018
                                                                       // Popup close off - 10-06-2019
                                #region ON LOGIN CLICK APP NOTIFICATION NAVIGATION
                                if (App.IsFromNotification == true)
                                {
                                    App.IsFromNotification = false;
                                    App.IsAgentFooterNavigationbarActive = false;
                                    App.IsLenderFooterNavigationbarActive = true;
                                    App.IsFooterNavigationbarActive = false;
                                    // Only type 6 goes elsewhere, to agent management. Types 5, 9,
                                    // 10 and 13, and any other type, open the lender dashboard.
                                    if (App.NotificationType == 5)
                                    {
                                        Open_LenderDashbordScreen();
                                    }
                                    else if (App.NotificationType == 6)
                                    {
                                        Open_ManageAgentsScreen();
                                    }
                                    else if (App.NotificationType == 9)
                                    {
                                        Open_LenderDashbordScreen();
                                    }
                                    else if (App.NotificationType == 10)
                                    {
                                        Open_LenderDashbordScreen();
                                    }
                                    else if (App.NotificationType == 13)
                                    {
                                        Open_LenderDashbordScreen();
                                    }
                                    else
                                    {
                                        Open_LenderDashbordScreen();
                                    }
                                }
                                else
                                {
                                    Open_LenderDashbordScreen();
                                }
                                #endregion

                            }
                            else
                            {
                                Open_PaymentPopup(result.Data);
                            }
                        }
                        else if (Settings.UserTypeId == "3")
                        {
                            //21-08-2018 : for other user type like Service Railtor and Contractor
                            //21-08-2018 : Open Home screen
                            App.UserType = "";
                            #region ON LOGIN CLICK APP NOTIFICATION NAVIGATION
                            if (App.IsFromNotification == true)
                            {
                                // The type is copied before the flag is cleared. Types 3 and 12
                                // have their own screen; any other opens home, as a start without one.
                                int notificationType = App.NotificationType;

                                App.IsFromNotification = false;
                                App.IsAgentFooterNavigationbarActive = false;
                                App.IsLenderFooterNavigationbarActive = false;
                                // For this role only the generic footer is marked active.
                                App.IsFooterNavigationbarActive = true;
                                if (notificationType == 3)
                                {
                                    Open_HomeScreen();
                                }
                                else if (notificationType == 12)
                                {
                                    Open_VirtualToursScreen();
                                }
                                else
                                {
                                    Open_HomeScreen();
                                }
                            }
                            else
                            {
                                Open_HomeScreen();
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        //27_12_2018 Solve crash issue when UnAuthenticate User 
                        //Back to login
                        await ClosePopup(false);

                        // On refusal, any open popup is closed and an alert with a single OK
                        // button is shown instead of navigating.
                        AsyncAlertPopupView popup = new AsyncAlertPopupView(false);
                        ConfirmPopupViewModel nextModel = new ConfirmPopupViewModel();
                        nextModel.LeftButtonName = Keys.OkCapsText;
                        nextModel.Message = Keys.UnauthenticatedUserMsg;
                        popup.BindingContext = nextModel;

                        await ShowPopup(popup, false, true);

                        // The handler is attached after the popup is shown and does the logout
                        // work when the popup confirms. It resets the badge, switches to the
                        // generic footer and clears every stored session value.
                        nextModel.ConfirmResult = async (sender1, e1) =>
                        {
                            await ClosePopup(false);
                            // UpdateBedge comes from the platform's IApp implementation, resolved
                            // through DependencyService, and resets the app badge to 0.
                            Xamarin.Forms.DependencyService.Get<IApp>().UpdateBedge(0);
                            //after updatebadge
                            App.IsFooterNavigationbarActive = true;
                            App.IsAgentFooterNavigationbarActive = false;
                            App.IsLenderFooterNavigationbarActive = false;

                            Settings.UserId = string.Empty;
                            Settings.AccessToken = string.Empty;
                            // UserTypeId is cleared along with the other values, so a later
                            // AutoLogin cannot recover the role either.
                            Settings.UserTypeId = string.Empty;
                            App.UserType = string.Empty;
                            Settings.UserName = string.Empty;
                            Settings.UserProfile = string.Empty;
                            Settings.CompanyLogo = string.Empty;
                            Settings.CompanyName = string.Empty;
                            // With UserEmail cleared, the next AutoLogin stops at its empty-email
                            // check instead of sending a request.
                            Settings.UserEmail = string.Empty;
                            Settings.IsSubscribedUser = false;//31_08_2018
                            App.ScreenTitle = string.Empty;
                            App.CurrentMenuTitle = string.Empty;
                            // Each chained assignment zeroes both the base view model's count and
                            // the stored Settings value.
                            NotificationBadgeCount = Settings.NotificationBadge = 0;
                            AppointmentCount = Settings.TotalAppointments = 0;
                            HomeViewModel homeModel = new HomeViewModel();
                            homeModel.ScreenTitle = Keys.titleRenmeTo;

                            // Navigation goes through
                            // BaseViewModel.RemovePagesFromStackAndNavigate to a home screen bound
                            // to a fresh HomeViewModel carrying the app title.
                            await BaseViewModel.RemovePagesFromStackAndNavigate(new HomeScreen() { BindingContext = homeModel });
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a FormatException from the type ID conversion, only
                // closes the open popup.
                await ClosePopup(false);
            }
        }
        #endregion
    }
}
