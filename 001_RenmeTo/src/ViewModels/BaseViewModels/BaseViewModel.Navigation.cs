/*
 * Opens the app's screens and confirmation popups from any view model built on this partial class.
 * Each Open_ method makes a fresh view model with its screen title and binds it to a new page. It
 * then either pushes that page onto the current main page's navigation stack or passes it to
 * RemovePagesFromStackAndNavigate. Screens that need server data show the progress popup first,
 * fetch, push, and close the popup last, including from their catch blocks. Sign-out clears the
 * session kept in Settings and App, rebuilds the home screen, and then opens the login for the
 * user type that was signed in.
 */
using System;
using RenmeTo.Helpers;
using RenmeTo.Models.Login;
using RenmeTo.Models.Users;
using RenmeTo.Services.Users;
using RenmeTo.Popups;
using RenmeTo.ViewModels.Home;
using RenmeTo.ViewModels.InAppPurchase;
using RenmeTo.ViewModels.Login;
using RenmeTo.ViewModels.AboutAgentTours;
using RenmeTo.ViewModels.ManageAgentLender;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.Privacy;
using RenmeTo.ViewModels.PublicProfile;
using RenmeTo.ViewModels.ReferFriend;
using RenmeTo.ViewModels.SignUp;
using RenmeTo.ViewModels.UserSettings;
using RenmeTo.ViewModels.VirtualTours;
using RenmeTo.Views.AboutAgentTours;
using RenmeTo.Views.Home;
using RenmeTo.Views.Login;
using RenmeTo.Views.ManageAgentLender;
using RenmeTo.Views.Privacy;
using RenmeTo.Views.PublicProfile;
using RenmeTo.Views.ReferFriend;
using RenmeTo.Views.SignUp;
using RenmeTo.Views.UserSettings;
using RenmeTo.Views.VirtualTours;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.BaseViewModels
{
    /// <summary>
    /// The screens the pages and view models open by name and that no other piece opens.
    /// </summary>
    public partial class BaseViewModel : BaseNotify
    {
        /// <summary>
        /// Read on every use, so after the main page is replaced the new page's navigation is used
        /// rather than a stored one.
        /// </summary>
        static INavigation CurrentNavigation => App.Current.MainPage.Navigation;

        public async void Open_HomeScreen()
        {
            var homeModel = new HomeViewModel { ScreenTitle = Keys.titleRenmeTo };
            await RemovePagesFromStackAndNavigate(new HomeScreen { BindingContext = homeModel });
        }

        public async void Open_LoginScreen()
        {
            var loginModel = new LoginViewModel { ScreenTitle = Keys.titleProfileLogin };
            // Agents and lenders get their own titles; any other value, including the empty type
            // left after sign-out, keeps the profile login title set above.
            if (App.UserType == Keys.userTypeAgent)
                loginModel.ScreenTitle = Keys.titleAgentLogin;
            else if (App.UserType == Keys.userTypeLender)
                loginModel.ScreenTitle = Keys.titleLenderLogin;
            // The false argument turns off the push animation, as on every push in this class.
            await CurrentNavigation.PushAsync(new LoginScreen { BindingContext = loginModel }, false);
        }

        /// <summary>
        /// Guests are asked to sign in before a screen that needs a user.
        /// </summary>
        public async void Open_RequiredLoginPopup()
        {
            var popup = new ConfirmAlertPopupView(true);
            var confirmModel = new ConfirmPopupViewModel("LOGIN REQUIRED", "Please login to continue.", Keys.CancelCapsText, "LOGIN");
            popup.BindingContext = confirmModel;
            await ShowPopup(popup, false, true);
            // The handler is attached after the popup is shown; it closes the popup first and
            // opens the login only when the flag is false, so cancel just closes.
            confirmModel.ConfirmResult = async (sender, isCancel) =>
            {
                await ClosePopup(false);
                if (!isCancel)
                    Open_LoginScreen();
            };
        }

        /// <summary>
        /// Tours near the phone's location, on the map.
        /// </summary>
        public async void Open_VirtualToursScreen()
        {
            try
            {
                // The progress popup shown here is closed on every exit below: the location check,
                // after the push, or in the catch.
                ProgressViewModel.ShowAlert("");
                var position = await App.GetCurrentLocation();
                // A position of exactly 0, 0 is taken as no location: the progress popup is closed
                // before the alert and no screen opens.
                if (position.Latitude == 0 && position.Longitude == 0)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(Keys.CheckLocationMsg, Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                var toursModel = new VirtualToursViewModel { ScreenTitle = Keys.titleVirtualTours, Location = position };
                // The refine search's property types, as the add-tour form gets them.
                var masterData = await Services.Tours.TourServices.ListAllMasterDataService();
                // The master data is optional: when the call returns null, fails, or has no
                // property types, the screen still opens without the property type lists.
                if (masterData != null && masterData.Result && masterData.Data.PropertyType != null)
                {
                    toursModel.PropertyTypeOrignalList = masterData.Data.PropertyType;
                    // The names keep the order of the full list, so the item at index i in
                    // PropertyTypeList names the entry at index i in PropertyTypeOrignalList.
                    toursModel.PropertyTypeList = new System.Collections.ObjectModel.ObservableCollection<string>(System.Linq.Enumerable.Select(masterData.Data.PropertyType, p => p.Name));
                }
                // The progress popup closes only after the push, so it stays up through the
                // transition.
                await CurrentNavigation.PushAsync(new VirtualToursScreen { BindingContext = toursModel }, false);
                await ClosePopup(false);
            }
            catch (Exception)
            {
                // A failure of the location, the master data or the push only closes the progress
                // popup; no message is shown.
                await ClosePopup(false);
            }
        }

        public async void Open_ManageAgentsScreen()
        {
            var manageModel = new ManageAgentLenderViewModel { ScreenTitle = Keys.titleManageAgents };
            await CurrentNavigation.PushAsync(new ManageAgentsScreen { BindingContext = manageModel }, false);
            // Loading starts only once the screen is on the stack; the lenders screen below uses
            // the same view model type and the same refresh call, differing only in title and
            // page.
            manageModel.Refresh_ManageAgents();
        }

        public async void Open_ManageLendersScreen()
        {
            var manageModel = new ManageAgentLenderViewModel { ScreenTitle = Keys.titleManageLenders };
            await CurrentNavigation.PushAsync(new ManageLendersScreen { BindingContext = manageModel }, false);
            manageModel.Refresh_ManageAgents();
        }

        /// <summary>
        /// A lender's home is the list of the agents connected to the lender; it replaces the stack.
        /// </summary>
        public async void Open_LenderDashbordScreen()
        {
            // Same view model, title and refresh as Open_ManageAgentsScreen, but reached through
            // RemovePagesFromStackAndNavigate instead of a push.
            var manageModel = new ManageAgentLenderViewModel { ScreenTitle = Keys.titleManageAgents };
            await RemovePagesFromStackAndNavigate(new ManageAgentsScreen { BindingContext = manageModel });
            manageModel.Refresh_ManageAgents();
        }

        /// <summary>
        /// An agent or lender without a membership buys one, or signs out; closing the popup
        /// any other way (the back key) signs out too.
        /// </summary>
        public async void Open_PaymentPopup(UserModel user)
        {
            var popup = new ConfirmAlertPopupView(false);
            var confirmModel = new ConfirmPopupViewModel("MEMBERSHIP REQUIRED", "Your membership is not active. Buy a membership to continue, or sign out.", "SIGN OUT", "BUY MEMBERSHIP");
            popup.BindingContext = confirmModel;
            // The answered flag separates a button tap from any other close, because Disappearing
            // signs out only while it is false. For example, the back key closes the popup with
            // answered false, so BaseSignOut runs. Tapping a button sets it true first, so a later
            // Disappearing does nothing.
            bool answered = false;
            popup.Disappearing += (sender, e) => { if (!answered) BaseSignOut(); };
            await ShowPopup(popup, false, true);
            // Unlike the other popups, this handler does not close the popup itself; the tap is
            // passed to BaseSignOutOrPurchase with the sign-out flag.
            confirmModel.ConfirmResult = (sender, isSignOut) => { answered = true; BaseSignOutOrPurchase(isSignOut); };
        }

        public async void Open_PrivacyScreen()
        {
            await CurrentNavigation.PushAsync(new PrivacyScreen { BindingContext = new PrivacyViewModel { ScreenTitle = "PRIVACY POLICY" } }, false);
        }

        public async void Open_AboutAgentToursScreen()
        {
            await CurrentNavigation.PushAsync(new AboutAgentToursScreen { BindingContext = new AboutAgentToursViewModel { ScreenTitle = "ABOUT AGENT TOURS" } }, false);
        }

        public async void Open_UserSettingdScreen()
        {
            await CurrentNavigation.PushAsync(new UserSettingsScreen { BindingContext = new UserSettingsViewModel { ScreenTitle = "SETTINGS" } }, false);
        }

        public async void Open_VerificationReferFriendScreen()
        {
            await RemovePagesFromStackAndNavigate(new VerificationReferFriendScreen { BindingContext = new ReferFriendViewModel { ScreenTitle = Keys.titleReferFriend } });
        }

        /// <summary>
        /// The signed-in user's profile, read again from the backend: a buyer's on the public
        /// profile, an agent's or lender's on the sign-up form in its edit mode.
        /// </summary>
        public async void Open_EditProfileScreen()
        {
            try
            {
                // The network check comes before the progress popup, so this early return has no
                // popup to close.
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                ProgressViewModel.ShowAlert("");
                // The profile is read through the auto-login call with the stored email, type and
                // device token. DeviceType is 2 on Android and 1 on any other platform.
                // Convert.ToInt32 throws on an empty stored type, and the catch then closes the
                // progress popup.
                var result = await UserServices.AutoLoginService(new LoginInputModel
                {
                    Email = Settings.UserEmail,
                    UserTypeID = Convert.ToInt32(Settings.UserTypeId),
                    DeviceToken = Settings.DeviceToken,
                    DeviceType = Device.RuntimePlatform == Device.Android ? 2 : 1
                });
                // A null response and a failed one are reported alike: the server's message when
                // it has one, otherwise the generic server error, upper-cased.
                if (result == null || !result.Result)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert((result?.Message ?? Keys.ServerErrorMsg).ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                var user = result.Data;
                // Stored type "3" gets the public profile screen; every other stored type gets the
                // sign-up form filled with the agent and lender fields.
                if (Settings.UserTypeId == "3")
                {
                    var profileModel = new PublicProfileViewModel
                    {
                        ScreenTitle = Keys.titleEditProfile,
                        FullName = user.FullName,
                        Email = user.Email,
                        Mobile = user.Mobile,
                        UserImage = user.UserImage
                    };
                    // The URL is set only for a non-empty path, so an empty one leaves the
                    // property as the new view model has it; the same holds for the image and logo
                    // URLs in the form below.
                    if (!string.IsNullOrEmpty(user.ImageFilePath))
                        profileModel.UserProfileImageUrl = user.ImageFilePath;
                    await CurrentNavigation.PushAsync(new PublicProfileScreen { BindingContext = profileModel }, false);
                }
                else
                {
                    // The active box is ticked only for IsActive equal to 1, and its label says
                    // agent for type "1" and lender for any other type.
                    var signUpModel = new SignUpViewModel
                    {
                        ScreenTitle = Keys.titleEditProfile,
                        FullName = user.FullName,
                        CompanyName = user.CompanyName,
                        Email = user.Email,
                        Mobile = user.Mobile,
                        Address = user.Address,
                        City = user.City,
                        State = user.State,
                        Zip = user.Zip,
                        Website = user.Website,
                        License = user.License,
                        Latitude = user.Latitude,
                        Longitude = user.Longitude,
                        UserImage = user.UserImage,
                        UserLogo = user.UserLogo,
                        FacebookId = user.FacebookId,
                        TwitterId = user.TwitterId,
                        LinkedinId = user.LinkedinId,
                        InstagramId = user.InstagramId,
                        ActiveAgentOrLenderCheckbox = user.IsActive == 1,
                        ActiveUserDefaultText = Settings.UserTypeId == "1" ? "I AM AN ACTIVE AGENT" : "I AM AN ACTIVE LENDER"
                    };
                    if (!string.IsNullOrEmpty(user.ImageFilePath))
                        signUpModel.UserProfileImageUrl = user.ImageFilePath;
                    if (!string.IsNullOrEmpty(user.LogoFilePath))
                        signUpModel.CompanyLogoUrl = user.LogoFilePath;
                    await CurrentNavigation.PushAsync(new SignUpFormScreen { BindingContext = signUpModel }, false);
                }
                await ClosePopup(false);
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        public async void SignOut_Click()
        {
            var popup = new ConfirmAlertPopupView(true);
            var confirmModel = new ConfirmPopupViewModel("SIGN OUT", "Are you sure you want to sign out?", Keys.NoCapsText, Keys.YesCapsText);
            popup.BindingContext = confirmModel;
            await ShowPopup(popup, false, true);
            // The popup is closed first either way; only a false flag signs out.
            confirmModel.ConfirmResult = async (sender, isNo) =>
            {
                await ClosePopup(false);
                if (!isNo)
                    BaseSignOut();
            };
        }

        /// <summary>
        /// Forgets the signed-in user and opens the user's login over the guest home screen.
        /// </summary>
        public async void BaseSignOut()
        {
            // Kept in a local because App.UserType is cleared below and set back only after the
            // home screen is in place.
            var userType = App.UserType;
            // True only for the duration of the stack change below, and false again before the
            // login opens.
            App.IsLoggingOut = true;
            // The platform app service sets the badge to 0, matching the counts zeroed below.
            DependencyService.Get<IApp>().UpdateBedge(0);
            // The footer flags return to the guest state: the general footer is on, and the agent
            // and lender footers are off.
            App.IsFooterNavigationbarActive = true;
            App.IsAgentFooterNavigationbarActive = false;
            App.IsLenderFooterNavigationbarActive = false;
            Settings.UserId = string.Empty;
            Settings.AccessToken = string.Empty;
            Settings.UserTypeId = string.Empty;
            Settings.UserName = string.Empty;
            Settings.UserProfile = string.Empty;
            Settings.CompanyLogo = string.Empty;
            Settings.CompanyName = string.Empty;
            Settings.UserEmail = string.Empty;
            Settings.IsSubscribedUser = false;
            App.UserType = string.Empty;
            App.CurrentMenuTitle = string.Empty;
            // Each assignment zeroes both the bound count and its stored setting.
            NotificationBadgeCount = Settings.NotificationBadge = 0;
            AppointmentCount = Settings.TotalAppointments = 0;
            await RemovePagesFromStackAndNavigate(new HomeScreen { BindingContext = new HomeViewModel { ScreenTitle = Keys.titleRenmeTo } });
            App.IsLoggingOut = false;
            // The login that opens is the signed-out user's own (agent, lender or buyer).
            App.UserType = userType;
            Open_LoginScreen();
        }
    }
}
