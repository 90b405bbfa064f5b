/*
 * Sets up the app's shared static state and first screen when the application object is built. It
 * records the current connectivity, clears the footer navigation flags, resets the badge through
 * the platform IApp service, enables auto-login and shows an auto-login screen inside a navigation
 * page. Push notification messages are handed to the listener plugin. On sleep it may raise the
 * popup-closing event and stores subscription state in the app's properties; on resume it shows an
 * alert while logging out.
 */
using System;
using Plugin.Connectivity.Abstractions;
using Xamarin.Forms;
using RenmeTo.Helpers;
using RenmeTo.ViewModels.Popup;
using System.Threading.Tasks;
using RenmeTo.Views.Login;
using RenmeTo.ViewModels.Login;
using PushNotification.Plugin;
using PushNotification.Plugin.Abstractions;
using Plugin.Connectivity;
using Xamarin.Forms.Maps;
using RenmeTo.ViewModels.InAppPurchase;

namespace RenmeTo
{
    public partial class App : Application
    {
        #region Events

        public static event EventHandler ClosePopupEvent;

        #endregion Events

        #region Public Properties

        /// <summary>
        /// Read during OnSleep; while it is null, no subscription state is saved.
        /// </summary>
        public static InAppViewModel SubscriptionViewModel;

        public static App Current => (App)Application.Current;

        public static bool IsNetworkRechable { get; set; }

        public static bool IsPopupActive { get; set; }

        public static string UserType { get; set; }

        public static bool IsFooterNavigationbarActive { get; set; }

        public static bool IsAgentFooterNavigationbarActive { get; set; }

        public static bool IsLenderFooterNavigationbarActive { get; set; }

        public static bool IsNotificationArrived { get; set; }

        public static bool IsFromNotification { get; set; }

        public static int NotificationType { get; set; }

        public static string AppCurrentState { get; set; }

        public static string AgentProduct { get; set; }

        public static string LenderProduct { get; set; }

        public static bool IsIAPInDevice;
        #endregion Public Properties

        #region Constructor

        public App()
        {
            InitializeComponent();

            // Seeds the flag from the connectivity state at startup, before WatchConnectivity is
            // called.
            IsNetworkRechable = Plugin.Connectivity.CrossConnectivity.Current.IsConnected;
            WatchConnectivity();

            IsFooterNavigationbarActive = false;
            IsAgentFooterNavigationbarActive = false;
            IsLenderFooterNavigationbarActive = false;

            // Zero clears the badge count each time the app object is constructed.
            DependencyService.Get<IApp>().UpdateBedge(0);

            IsAllowAutoLogin = true;

            #region Login Screen

            var loginViewModel = new LoginViewModel();
            loginViewModel.ScreenTitle = "";

            var loginScreen = new RenmeTo.Views.Login.AutoLoginScreen();
            loginScreen.BindingContext = loginViewModel;

            // A NavigationPage root lets later screens be pushed onto its stack.
            MainPage = new NavigationPage(loginScreen)
            {
                BarTextColor = Color.White
            };

            #endregion Login Screen

            // The null source argument means messages from any sender are handled.
            MessagingCenter.Subscribe<object, PushNotificationsModel>(this, "NotificationEventHandler", (sender, args) =>
            {
                CrossPushNotificationListener.HendalNotification(args);

            }, null);
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns the bool from SetCurrentLocation unchanged.
        /// </summary>
        public static async Task<bool> UpdateUserCurrentLocation()
        {
            return await SetCurrentLocation();
        }

        #endregion Public Methods

        #region Overriden Methods

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
            // The popup-closing event is raised only when this flag is set.
            if (IsFromInAppPurchasePopup)
            {
                ClosePopupEvent.Invoke(this, EventArgs.Empty);
            }

            // The null-conditional skips saving when no subscription view model is assigned.
            SubscriptionViewModel?.SaveState(Current.Properties);
        }

        protected override void OnResume()
        {
            if (IsLoggingOut)
            {
                ProgressViewModel.ShowAlert("");
            }
        }

        #endregion Overriden Methods
    }
}
